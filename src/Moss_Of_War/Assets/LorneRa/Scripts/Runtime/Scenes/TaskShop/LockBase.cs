namespace LorneRa
{
    /// <summary>
    /// 带密码锁的弹窗：按键输入，密码正确则开锁
    /// </summary>
    public class LockBase : PopBase
    {
        public string m_Password;

        public bool m_LockOpend { get; private set; }

        private string m_InputKey = "";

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
        /// 按键 index
        /// </summary>
        public virtual void Btn_TriggerClick(int index)
        {
            m_InputKey += index;
            if (m_InputKey.Length >= m_Password.Length)
            {
                if (m_InputKey == m_Password)
                {
                    LockOpen();
                }
                m_InputKey = "";
            }
        }
    }
}
