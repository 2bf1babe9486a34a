namespace LorneRa
{
    /// <summary>
    /// 带密码锁的弹窗：按键输入，密码正确则开锁
    /// </summary>
    public class LockBase : PopBase
    {
        public bool m_LockOpend { get; private set; }

        /// <summary>
        /// 开锁（密码正确或跳过）
        /// </summary>
        public void LockOpen()
        {
            m_LockOpend = true;
            SoundManager.Instance.PlayEffect(SoundName.common_lockOpen);
            Btn_Close();
        }

        /// <summary>
        /// 按键 index (各个锁自己判断密码)
        /// </summary>
        public virtual void Btn_TriggerClick(int index)
        {
        }
    }
}
