/*
 * Each pointer click on this UI object plays the sound effect named by m_SoundName.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LorneRa {
    public class ComponentSound : MonoBehaviour, IPointerClickHandler {
        public string m_SoundName;
        public void OnPointerClick(PointerEventData eventData) {
            SoundManager.Instance.PlayEffect(m_SoundName);
        }
    }
}
