/*
 * Creates and replaces the running mission and keeps a stack of open pops. StartMission tears down
 * the previous mission and its pops, clears operation records, and loads the matching prefab under
 * UIRoot. It then resets the bag and only after that calls the mission's Open. Pops close in
 * last-opened, first-closed order. The pop opened for a bag item also tells the bag window to
 * close its matching view.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 关卡管理：关卡为预设 NewMission1~30，创建在 UIRoot 下、界面之下；关卡里的弹窗也由它开关
    /// </summary>
    public class MissionManager : MonoBehaviour
    {
        public static MissionManager Instance { get; private set; }

        public MissionBase m_MissionNow;

        private List<PopBase> m_Pops = new List<PopBase>();
        private PopBase m_BagPop;
        private string m_BagPopName;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// 开始关卡（替换当前关卡）
        /// </summary>
        public void StartMission(MissionName Mission)
        {
            CloseMission();
            GameDataManager.ClearOperation();

            // Enum value 0 loads NewMission1, so value n loads NewMission(n+1).
            GameObject go = Instantiate(Resources.Load<GameObject>("NewMission" + ((int)Mission + 1)));
            go.transform.SetParent(UIRoot.Instance.transform, false);
            go.transform.SetAsFirstSibling();   //在界面之下

            m_MissionNow = go.GetComponent<MissionBase>();
            // The name is set before Open, so saves made during Open already use this mission's
            // number.
            m_MissionNow.m_MissionName = Mission;

            Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);
            bag.Clear();
            bag.MissTime.TimeReset();

            m_MissionNow.Open();
        }

        public void CloseMission()
        {
            CloseAllPop();
            if (m_MissionNow != null)
            {
                Destroy(m_MissionNow.gameObject);
                m_MissionNow = null;
            }
        }

        public void OpenPop(PopBase pop)
        {
            pop.gameObject.SetActive(true);
            // Opening the same pop twice puts it on the stack twice.
            m_Pops.Add(pop);
        }

        /// <summary>
        /// 关闭最上层的弹窗
        /// </summary>
        public void ClosePop()
        {
            if (m_Pops.Count == 0)
            {
                return;
            }
            PopBase pop = m_Pops[m_Pops.Count - 1];
            m_Pops.RemoveAt(m_Pops.Count - 1);
            pop.Close();

            // Only the pop opened through OpenBagPop clears m_BagPop and notifies the bag, using
            // the name kept in m_BagPopName.
            if (pop == m_BagPop)
            {
                m_BagPop = null;
                WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag).CloseBagPop(m_BagPopName);
            }
        }

        public void CloseAllPop()
        {
            while (m_Pops.Count > 0)
            {
                // Going through ClosePop gives each pop the same bag handling as a single close.
                ClosePop();
            }
        }

        /// <summary>
        /// 背包物品弹窗：关卡里与物品同名的弹窗
        /// </summary>
        public void OpenBagPop(string ItemName)
        {
            m_BagPopName = ItemName;
            // Transform.Find with a plain name searches only direct children of the mission
            // object.
            m_BagPop = m_MissionNow.transform.Find(ItemName).GetComponent<PopBase>();
            OpenPop(m_BagPop);
        }
    }
}
