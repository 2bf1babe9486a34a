/*
 * Drives the first mission and, on first play, a step-by-step tutorial. When the "NewbieGuide"
 * flag is unsaved, Open pauses the mission timer and starts a chain from Guide03 to Guide08. Each
 * step sets up a highlight or click prompt whose callback starts the next step. The flag is saved
 * inside Guide06's callback, so leaving before that point shows the tutorial again. Cabinet
 * buttons toggle paired images, and the ONU button calls Succ, which swaps the woman's image and
 * shows the dropped cable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


namespace LorneRa
{
    public class NewMission1 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image EthernetCable;
        public Image EthernetCableDrop;
        public Image FastMan;
        public Image[] Cabinect;

        Sequence m_Tweener;
        HighLight m_HighLight;

        public override void Open()
        {
            base.Open();
            if (!GameDataManager.GetSetttingData("NewbieGuide"))
            {
                // Stops the countdown so it does not run during the tutorial.
                Bag.MissTime.TimePause();

                m_HighLight = UIRoot.Instance.m_HighLight;
                Guide03();
            }
        }

        public void Btn_ONU()
        {
            Succ();
        }

        /// <summary>
        /// Each index toggles one pair of cabinet images: 0 uses Cabinect[0] and [1], 1 uses [2]
        /// and [3], and 2 uses [4] and [5]; any other index does nothing. The first image's active
        /// state decides which way the pair flips.
        /// </summary>
        public void Btn_Cabinet(int index)
        {
            switch (index)
            {
                case 0:
                    if (Cabinect[0].isActiveAndEnabled)
                    {
                        Cabinect[0].SetActive(false);
                        Cabinect[1].SetActive(true);
                    }
                    else
                    {
                        Cabinect[0].SetActive(true);
                        Cabinect[1].SetActive(false);
                    }
                    break;
                case 1:
                    if (Cabinect[2].isActiveAndEnabled)
                    {
                        Cabinect[2].SetActive(false);
                        Cabinect[3].SetActive(true);
                    }
                    else
                    {
                        Cabinect[2].SetActive(true);
                        Cabinect[3].SetActive(false);
                    }
                    break;
                case 2:
                    if (Cabinect[4].isActiveAndEnabled)
                    {
                        Cabinect[4].SetActive(false);
                        Cabinect[5].SetActive(true);
                    }
                    else
                    {
                        Cabinect[4].SetActive(true);
                        Cabinect[5].SetActive(false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// First tutorial step: points at the mission timer, with the guide text placed 250 units
        /// below the timer's local position.
        /// </summary>
        private void Guide03()
        {

            m_HighLight.ShowHighLight();
            m_HighLight.m_Arrow[0].SetActive(true);

            m_HighLight.SetLightGuide(new Vector2(Bag.MissTime.gameObject.GetComponent<RectTransform>().localPosition.x, Bag.MissTime.gameObject.GetComponent<RectTransform>().localPosition.y - 250), LanguageManager.Instance.GetText("151"));

            // Giving the timer its own canvas at sort order 100 draws it above the highlight
            // overlay until RemoveCanvas runs.
            m_HighLight.AddCanvas(Bag.MissTime.gameObject, 100);
            m_HighLight.m_LightBtn.SetActive(true);
            m_HighLight.m_LightBtnCanvas.overrideSorting = true;
            // The callback removes the timer's raised canvas before the next step raises a
            // different object.
            m_HighLight.HighLightCall(() =>
            {
                m_HighLight.RemoveCanvas();
                Guide04();
            });
        }

        /// <summary>
        /// Second step: raises the bag background and switches from the first arrow to the second.
        /// </summary>
        private void Guide04()
        {
            m_HighLight.SetLightGuide(new Vector2(0, -150), LanguageManager.Instance.GetText("153"));
            m_HighLight.AddCanvas(Bag.BagBg.gameObject, 100);
            m_HighLight.m_Arrow[0].SetActive(false);
            m_HighLight.m_Arrow[1].SetActive(true);
            m_HighLight.HighLightCall(() =>
            {
                m_HighLight.RemoveCanvas();
                // Ends the overlay phase; the later steps use the click guide instead of the
                // highlight.
                m_HighLight.HideHighLight();
                m_HighLight.m_LightBtn.SetActive(false);
                Guide05();
            });
        }

        private void Guide05()
        {
            m_HighLight.m_Arrow[1].SetActive(false);
            m_HighLight.SetLightGuide(new Vector2(0, +350), null);

            // Prompts a click 10 units left of and 50 below the tip button, and the next step
            // starts from its callback.
            UIRoot.Instance.m_Guide.InitClick(new Vector2(Bag.BtnTip.rectTransform.localPosition.x - 10, Bag.BtnTip.rectTransform.localPosition.y - 50), 40, "Guide05", () =>
            {
                Guide06();
            }, 0,LanguageManager.Instance.GetText("156"));
        }

        private void Guide06()
        {
            UIRoot.Instance.m_Guide.InitClick(new Vector2(50, 175), 40, "Guide06", () =>
            {
                Guide07();
                // Saved only once the player clicks through this step.
                GameDataManager.SaveSetting("NewbieGuide", "1");
            }, 0,LanguageManager.Instance.GetText("157"));
        }

        private void Guide07()
        {

            UIRoot.Instance.m_Guide.InitClick(new Vector2(150, -220), 50, "Guide07", () =>
            {
                Guide08();
            }, 0,LanguageManager.Instance.GetText("158"));
        }

        /// <summary>
        /// Last step; its callback is empty, so the chain ends here.
        /// </summary>
        private void Guide08()
        {

            UIRoot.Instance.m_Guide.InitClick(new Vector2(-50, -100), 50, "Guide08", () =>
            {

            }, 0, LanguageManager.Instance.GetText("179"));
        }

        /// <summary>
        /// Shows the finished state with the woman's second image and the dropped cable after the
        /// base class handles success.
        /// </summary>
        public override void Succ()
        {
            base.Succ();
            WomanImage[0].SetActive(false);
            WomanImage[1].SetActive(true);
            EthernetCable.SetActive(false);
            EthernetCableDrop.SetActive(true);
            Success(2);
        }

    }


}
