/*
 * Four-digit phone keypad: taps append the button index, and at four characters the entry is
 * matched against two codes. Each code makes the current mission fail with its own failure name
 * and closes the popup; any other entry is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{ 
    public class PopManPhone : LockBase
    {
        public Text m_Text;
        string m_MyKey = "";

        public override void Btn_TriggerClick(int index)
        {
            // The index is appended unchanged, so button 0 types "0".
            m_MyKey += index;
            m_Text.text = m_MyKey;

            if (m_MyKey.Length == 4)
            {
                if (m_MyKey == "8521")
                {
                    MissionManager.Instance.m_MissionNow.SendMessage("DoFail", "女主拒接电话");
                    Btn_Close();
                }
                else if (m_MyKey == "8532")
                {
                    MissionManager.Instance.m_MissionNow.SendMessage("DoFail", "女主吃醋");
                    Btn_Close();
                }
                else
                {
                    m_MyKey = "";
                    m_Text.text = m_MyKey;
                }
            }
        }
    }
}
