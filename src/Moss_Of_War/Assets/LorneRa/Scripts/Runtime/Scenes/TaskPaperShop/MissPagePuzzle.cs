/*
 * Shows one page of a puzzle reward, where page m_index covers five mission slots. Each time it is
 * enabled, the page counts how many of those slots are saved as succeeded and uses that count for
 * the label and the progress bar. When all five are done and the page's piece is not yet claimed,
 * a spinning light appears. Tapping the page then claims the piece, saves the claim and hands a
 * gift to the start window. Tapping too early or after claiming opens a message window instead.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class MissPagePuzzle : MonoBehaviour
    {
        public int m_index;
        public Image m_Puzzle;
        public Image m_ReceiveLight;
        public Sprite[] m_PuzzleSprite;
        public Text m_Complete;
        public Image m_CompleteSlider;
        public Button m_PuzzleClick;
        /// <summary>
        /// Missions per page; OnEnable divides by it to get the bar fill.
        /// </summary>
        private int Count = 5;
        private float NowTargetValue;
        void Start()
        {
            m_Puzzle.sprite = m_PuzzleSprite[m_index];
            m_Puzzle.SetNativeSize();
            // Turning -1 degree every 0.05 seconds with incremental loops spins the light without
            // end, about 20 degrees per second.
            m_ReceiveLight.rectTransform.DOLocalRotate(new Vector3(0, 0, -1), 0.05f, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Incremental);
            m_PuzzleClick.onClick.AddListener((() => {
                Btn_PageAch();
                })
            );
        }

        /// <summary>
        /// Recounted on every enable, so progress saved while the page was hidden shows up.
        /// Example: m_index 2 checks MissionSucc10 to MissionSucc14, and three done gives the text
        /// "3" and a fill of 0.6.
        /// </summary>
        private void OnEnable()
        {
            int missComplete = 0;
            for (int i = m_index * 5; i < (m_index + 1) * 5; i++)
            {
                if (GameDataManager.GetSetttingData("MissionSucc" + i))
                {
                    missComplete++;
                }
            }
            m_Complete.text = missComplete.ToString();
            NowTargetValue = (float)missComplete / (float)Count;
            m_CompleteSlider.fillAmount = NowTargetValue;
            if (!GameDataManager.GetSetttingData("HaveDebris" + m_index) && missComplete == Count)
            {
                m_ReceiveLight.SetActive(true);
            }
        }

        public void Btn_PageAch()
        {
            if (!GameDataManager.GetSetttingData("HaveDebris" + m_index))
            {
                if (IsMissSucc(m_index * 5, (m_index + 1) * 5))
                {
                    // Once saved, any later tap takes the already-claimed branch.
                    GameDataManager.SaveSetting("HaveDebris" + m_index.ToString(), "1");
                    m_ReceiveLight.SetActive(false);

                    WindowManager.Instance.GetWindow<Window_Start>(WindowName.Window_Start).AddGift(m_index);
                }
                else
                {
                    WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).PageNotEnough();
                }
            }
            else
            {
                WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).PageHave();
            }
        }

        /// <summary>
        /// Counts succeeded missions in the half-open range from StartIndex to EndIndex and returns
        /// true only when every one succeeded; an empty range returns true.
        /// </summary>
        bool IsMissSucc( int StartIndex, int EndIndex)
        {
            int SuccCount = 0;
            for (int i = StartIndex; i < EndIndex; i++)
            {
                if (GameDataManager.GetSetttingData("MissionSucc" + i))
                {
                    SuccCount++;
                }
            }
            if (SuccCount == EndIndex - StartIndex)
            {
                return true;
            }
            else
            { 
                return false;
            }
        }
    }
}
