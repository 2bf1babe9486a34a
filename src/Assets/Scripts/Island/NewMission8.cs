/*
 * Runs a mission scene in which clicks on props lead either to success or to one of three named
 * failures. Each named failure adds a different AddStartCollect value. Scissors ("M1JianDao") used
 * on the calendar are consumed and the page slides down. Scissors used on the power cord fail at
 * once. The power cord and the computer case each play a short coroutine on the first click and
 * fail on the second. Each coroutine is wrapped in ScreenTouch(true)/ScreenTouch(false). Clicking
 * the Wifi is the success path.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa {
    public class NewMission8 : MissionBase {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] Cabinect;
        public Image[] PowerCordImage;
        public Image ComputerScreen;
        public Image[] Calendar;
        public Image Wifi;
        /// <summary>
        /// Start fills all five waypoints, which Succ then uses for the Rubber's DOLocalPath.
        /// </summary>
        private Vector3[] m_Path = new Vector3[5];
        public Image Rubber;
        /// <summary>
        /// Counts clicks on the power cord. These counters are never reset here, so a second click
        /// always fails.
        /// </summary>
        private int clickPowerCord;       
        private int click;

        void Start () {
            m_Path[0] = new Vector3(116, 253);
            m_Path[1] = new Vector3(135, 216);
            m_Path[2] = new Vector3(162, 253);
            m_Path[3] = new Vector3(180, 222);
            m_Path[4] = new Vector3(208, 251);
        }

        public void Btn_AMeng() {
            SoundManager.Instance.PlayEffect(SoundName.effect_哆啦A梦);
        }     
        public void Btn_Wifi() {
            Succ();
        }

        public void Btn_Calendar() {
            // A click with any other item, or with no item, does nothing. The scissors are used up
            // and their operation is recorded.
            if (Bag.IsSelect("M1JianDao")) {
                Bag.UseItem();
                GameDataManager.SetOperation("SetM1JianDao");
                Calendar[0].InVisiable();
                Calendar[1].Hide(false); 
                // The page slides to anchored y = 20 over 1 second at a constant speed.
                Calendar[1].rectTransform.DOAnchorPosY(20, 1).SetEase(Ease.Linear);
            }
        }
             
        
        /// <summary>
        /// Index k toggles the pair Cabinect[2k] and Cabinect[2k+1]; for example, index 1 swaps 2
        /// and 3. The first image of the pair decides the direction, and indices other than 0 to 2
        /// are ignored.
        /// </summary>
        public void Btn_Cabinet(int index) {
            switch (index) {
                case 0:
                    if (Cabinect[0].isActiveAndEnabled) {
                        Cabinect[0].SetActive(false);
                        Cabinect[1].SetActive(true);
                    } else {
                        Cabinect[0].SetActive(true);
                        Cabinect[1].SetActive(false);
                    }
                    break;
                case 1:
                    if (Cabinect[2].isActiveAndEnabled) {
                        Cabinect[2].SetActive(false);
                        Cabinect[3].SetActive(true);
                    } else {
                        Cabinect[2].SetActive(true);
                        Cabinect[3].SetActive(false);
                    }
                    break;
                case 2:
                    if (Cabinect[4].isActiveAndEnabled) {
                        Cabinect[4].SetActive(false);
                        Cabinect[5].SetActive(true);
                    } else {
                        Cabinect[4].SetActive(true);
                        Cabinect[5].SetActive(false);
                    }
                    break;
            }
        }

        public void Btn_PowerCord() {
            // The scissors check comes before the counter, so cutting the cord fails at once and
            // does not count as a click.
            if(Bag.IsSelect("M1JianDao")) {
                Bag.UseItem();
                DoFail("男主剪电线");
                return;
            }        
            // The counter is raised before the test. The first click makes it 1 and plays the
            // coroutine; the second makes it 2, and 2 > 1 fails.
            clickPowerCord++;
            if (clickPowerCord > 1) {
                DoFail("男主拔电线");
                return;
            }        
            // StartCoroutine looks the method up by its name, so renaming PowerCord without
            // updating this string would stop the coroutine from starting.
            StartCoroutine("PowerCord");      
        }

        /// <summary>
        /// Over 1.5 seconds the man pulls the cord, the woman reacts, and then the cord and the
        /// woman are restored.
        /// </summary>
        private System.Collections.IEnumerator PowerCord() {
            ScreenTouch(true);
            ManImage[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            ManImage[1].SetActive(false);
            PowerCordImage[0].SetActive(false);
            PowerCordImage[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            WomanImage[0].SetActive(false);
            WomanImage[5].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            PowerCordImage[0].SetActive(true);
            PowerCordImage[1].SetActive(false);
            WomanImage[0].SetActive(true);
            WomanImage[5].SetActive(false);
            ScreenTouch(false);
        }

        public void Btn_Case() {
            click++;
            if (click > 1) {
                DoFail("男主关机箱");
                return;
            }
            StartCoroutine("CloseComputer");
        }

        /// <summary>
        /// The screen squashes to 0 height in 0.5 seconds, the woman swaps images at 0.8 seconds,
        /// the screen grows back from 1.0 seconds, and everything is restored at 1.5 seconds.
        /// </summary>
        private System.Collections.IEnumerator CloseComputer() {
            ScreenTouch(true);
            ManImage[0].SetActive(true);
            ComputerScreen.rectTransform.DOScaleY(0, 0.5f);
            yield return new WaitForSeconds(0.5f);
            ManImage[0].SetActive(false);
            yield return new WaitForSeconds(0.3f);
            WomanImage[0].SetActive(false);
            WomanImage[1].SetActive(true);
            yield return new WaitForSeconds(0.2f);
            ComputerScreen.rectTransform.DOScaleY(1, 0.5f);
            yield return new WaitForSeconds(0.5f);
            WomanImage[0].SetActive(true);
            WomanImage[1].SetActive(false);
            ScreenTouch(false);
        }

        /// <summary>
        /// The base failure runs first, then the scene reaction for the name. A name with no case
        /// gets only the base handling.
        /// </summary>
        public override void DoFail(string operationName) {
            base.DoFail(operationName);
            switch (operationName) {
                case "男主关机箱":
                    ManImage[0].SetActive(true);
                    WomanImage[0].SetActive(false);
                    WomanImage[3].SetActive(true);
                    SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
                    DelayStart(0.5f, () => {
                        ManImage[0].SetActive(false);
                        // ManImage[2] is shared by two failures, so each case moves it to its own
                        // spot before showing it.
                        ManImage[2].rectTransform.anchoredPosition = new Vector2(-33, -102);
                        ManImage[2].SetActive(true);
                    });
                    Fail(1.5f, operationName);                
                    AddStartCollect(1);
                    break;
                case "男主拔电线":
                    ManImage[1].SetActive(true);
                    WomanImage[0].SetActive(false);
                    WomanImage[3].SetActive(true);
                    SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
                    DelayStart(0.5f, () => {
                        ManImage[1].SetActive(false);
                        ManImage[2].rectTransform.anchoredPosition = new Vector2(-18, -68);
                        ManImage[2].SetActive(true);
                    });
                    Fail(2f, operationName);
                    AddStartCollect(2);
                    break;
                case "男主剪电线":
                    ManImage[3].SetActive(true);
                    DelayStart(0.5f, () => {
                        SoundManager.Instance.PlayEffect(SoundName.effect_电流声);
                        ManImage[3].SetActive(false);
                        ManImage[4].SetActive(true);
                        SoundManager.Instance.PlayEffect(SoundName.effect_Electricity);
                    });                    
                    Fail(1.5f, operationName);                 
                    AddStartCollect(3);
                    break;               
            }
        }

        public override void Succ() {
            base.Succ();
            Rubber.SetActive(true);
            // The rubber travels the five waypoints in 1.5 seconds. Then the rubber and the Wifi
            // hide, and after the Wifi's hide the woman's image changes.
            Rubber.rectTransform.DOLocalPath(m_Path, 1.5f).SetEase(Ease.Linear).OnComplete(() => {
                Rubber.Hide();
                Wifi.Hide()
                    .OnComplete(()=> {
                        WomanImage[0].SetActive(false);
                        WomanImage[2].SetActive(true);
                    });
            });
            // Success is called at once, not from the tween callback, so its 3.5 runs alongside
            // the 1.5-second path.
            Success(3.5f);
        }
    }
}
