using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 场景小动画组件的基类
    /// </summary>
    public class GameBase : MonoBehaviour
    {
    }
}
