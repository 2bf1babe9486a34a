using System;
using UnityEngine.Events;

namespace LorneRa
{
    /// <summary>
    /// 操作完成的回调（Inspector 中配置）
    /// </summary>
    [Serializable]
    public class EventTrigger : UnityEvent
    {
    }
}
