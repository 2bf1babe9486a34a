/*
 * Each time this component is enabled it shows the top text for m_TextID.
 */
using UnityEngine;

namespace LorneRa {
    public class ComponentEnableShowTop : MonoBehaviour {
        public string m_TextID;
        void OnEnable () {
            UIRoot.Instance.ShowTop(m_TextID);
        }
    }
}
