/*
 * Phone keypad popup: each tap appends a digit and shows the entry, and at seven characters the
 * entry is compared against two codes. One code sends DoFail to the current mission and the other
 * sends RepairRobot; both close the popup. A mismatch clears the entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{ 
    public class M7PopPhone : LockBase
    {
        public Text m_Text;
        string m_MyKey = "";
        List<string> stringList = new List<string>();

        public override void Btn_TriggerClick(int index)
        {
            // Buttons are zero-based, so button 0 types "1".
            m_MyKey += index + 1;
            m_Text.text = m_MyKey;

            if (m_MyKey.Length == 7)
            {
                if (m_MyKey == "8642598")
                {
                    MissionManager.Instance.m_MissionNow.SendMessage("DoFail", "电视购物");
                    Btn_Close();
                }
                else if (m_MyKey == "8562349")
                {
                    MissionManager.Instance.m_MissionNow.SendMessage("RepairRobot");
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
