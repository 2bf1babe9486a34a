/*
 * Loops two endless idle motions at start: ManBody[0] bobs between its anchored Y and 158, and
 * ManBody[1] rocks between its rotation and 5 degrees, each half swing taking 0.2 seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace LorneRa
{ 
    public class ManSigh : GameBase
    {
        public Image[] Man;
        public Image Sign;
        public Image[] ManBody;

        void Start()
        {
            ManBody[0].rectTransform.DOAnchorPosY(158, 0.2f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            ManBody[1].rectTransform.DOLocalRotate(new Vector3(0, 0, 5), 0.2f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
    }
}
