using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 收集界面中的一个收集品按钮（预设 BtnCollect）
    /// </summary>
    public class CollectBtn : MonoBehaviour
    {
    }
}
