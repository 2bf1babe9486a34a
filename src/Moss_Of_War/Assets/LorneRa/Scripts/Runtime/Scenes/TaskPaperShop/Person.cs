using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    /// <summary>
    /// 会跑动的人物图片
    /// </summary>
    public class Person : Image
    {
        /// <summary>
        /// 跑到 target，到达后回调
        /// </summary>
        public void DoRun(Vector2 target, float time, TweenCallback callBack)
        {
            // Moves the anchored position linearly. callBack runs when the tween completes.
            rectTransform.DOAnchorPos(target, time).SetEase(Ease.Linear).OnComplete(callBack);
        }
    }
}
