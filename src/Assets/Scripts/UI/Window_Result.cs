/*
 * Result screen for a finished mission. The static Succ and Fail methods open the window and then
 * call Success or Failed. Those methods switch between the two panels in m_ResultGos, replace the
 * banner ad with the cube ad and play a sound. Success advances the saved Mission progress, or
 * shows the all-levels-passed panel after the last MissionName is cleared. Btn_Next starts the
 * following mission, requiring enough stars from index 15 on via m_MissUnlockNeed. Fail with an
 * operation name also highlights the matching collection item and flags it as new.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace LorneRa
{
    /// <summary>
    /// 结算界面
    /// </summary>
	public class Window_Result : WindowBase 
	{
        /// <summary>
        /// Index 0 is the success panel and index 1 the failure panel; Success and Failed each set
        /// both, so only one is shown.
        /// </summary>
        public GameObject[] m_ResultGos;

        public RectTransform SuccessImage;
        public RectTransform FailImage;


        /// <summary>
        /// Stars needed to enter mission index 15 and above, read at entry MissionIndex − 15; for
        /// example, mission 17 needs m_MissUnlockNeed[2] = 19 stars.
        /// </summary>
        int[] m_MissUnlockNeed = new int[] { 15, 17, 19, 21, 23, 25, 27, 29, 31,32,34,36,38,40,42};

        int m_MaxMissionIndex;

        public GameObject PassLevelPanel;

        public GameObject m_FailAnim;   //点点亮起
        /// <summary>
        /// WhichFail matches the operation name against this array; the position it finds selects
        /// the sprite and the Collect setting key.
        /// </summary>
        public string[] m_FailOperationName;    //失败关卡对应操作名

        public GameObject m_BackHome;   

        public RectTransform Gold;

        public Image NewImage;

        public RectTransform BackButton;

        public GameObject BtnTapTap;

        public GameObject m_NextGo;

        public Image m_NextBlackMask;   //黑色mask

        public Image m_NextLevelText;
        public Sprite[] NextLevelSprites;

        public Text ProgressText;

        public Text MoreText;
        public Image MoreGameImage;
        public Sprite[] MoreGameSprites;
        
        
        

        
        /// <summary>
        /// Built once in Init with auto-kill turned off, so each Success call can replay it with
        /// Restart.
        /// </summary>
        Sequence m_GoldSequence;
        
        public override void Init(WindowName Name)
        {
            base.Init(Name);
            m_MaxMissionIndex = System.Enum.GetValues(typeof(MissionName)).Length;
            // Screens with an aspect ratio of 2 or more keep the result images at full size;
            // narrower screens scale them to 0.8 and move them. Zero-duration tweens apply these
            // values immediately.
            if (GameDataManager.ScreenAspect >= 2)
            {            
                SuccessImage.DOAnchorPos(new Vector2(0f,-100f),0f);
                FailImage.DOAnchorPos(new Vector2(0f, -100f), 0f);
                SuccessImage.DOScale(new Vector3(1f, 1f,1f),0f);
                FailImage.DOScale(new Vector3(1f, 1f, 1f), 0f);
            }
            else
            {
                SuccessImage.DOAnchorPos(new Vector2(0f, -50f), 0f);
                FailImage.DOAnchorPos(new Vector2(0f, 0f), 0f);
                SuccessImage.DOScale(new Vector3(0.8f, 0.8f,1f),0f);
                FailImage.DOScale(new Vector3(0.8f, 0.8f, 1f), 0f);
            }

            

            // Gold rises to Y 20 over 0.5 s, starting 0.5 s into the sequence. The sequence is
            // created paused, so nothing moves until Success restarts it.
            m_GoldSequence = DOTween.Sequence().Insert(0.5f, Gold.DOAnchorPosY(20f, 0.5f)).SetAutoKill(false).Pause();
            
        }

        public override void Open()
        {
            base.Open();
           
            UIRoot.Instance.m_LoadingBg.raycastTarget = false;
            

            ProgressText.text = LanguageManager.Instance.GetText("168");
            

            MoreText.text = LanguageManager.Instance.GetText("169");

           
            // Language is 1-based, so language 1 uses sprite 0; because Window_Setting can set
            // language 6, the array needs at least six sprites.
            m_NextLevelText.sprite = NextLevelSprites[GameDataManager.Language - 1];
            m_NextLevelText.SetNativeSize();
        }

        public override void Close()
        {
            base.Close();
            AdManager.Instance.HideCubeAd();
            // Hides the new-item badge that WhichFail may have shown.
            NewImage.enabled = false;
        }

        /// <summary>
        /// 过关
        /// </summary>
        public void Success()
        {

            m_GoldSequence.Restart(true);
            AdManager.Instance.HideBannerAd();
            AdManager.Instance.ShowCubeAd();
            StartTalkingData.TalkingDataSuccess();
            if (GameDataManager.IsOpenSound)
            {
                SoundManager.Instance.SetBGM(1f);
            }
            // The next mission's index is the current enum value plus one; it equals the number of
            // MissionName values only after the last mission.
            int MissionIndex = (int)MissionManager.Instance.m_MissionNow.m_MissionName + 1;

            if (MissionIndex == System.Enum.GetNames(typeof(MissionName)).Length) //全部通关
            {
                PassAllLevel();
            }
            else                                            //某一关通关
            {
                // Progress is saved here only below index 15; from 15 on, Btn_Next saves it after
                // the star check.
                if (MissionIndex<15 && MissionIndex > GameDataManager.Mission) //仅限最新一关可以保存进度
                {
                    GameDataManager.Mission = MissionIndex;
                }
                
                PassLevelPanel.SetActive(false);
                m_ResultGos[0].SetActive(true);
                m_ResultGos[1].SetActive(false);

                
                m_NextGo.SetActive(true);                
                SoundManager.Instance.PlayEffect(SoundName.common_success);

            }


        }

        /// <summary>
        /// 失败
        /// </summary>
        public void Failed()
        {
            AdManager.Instance.HideBannerAd();
            AdManager.Instance.ShowCubeAd();
            m_ResultGos[1].SetActive(true);
            m_ResultGos[0].SetActive(false);
            PassLevelPanel.SetActive(false);
            SoundManager.Instance.PlayEffect(SoundName.common_failed);
        }

        /// <summary>
        /// 下一关
        /// </summary>
        public void Btn_Next()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            
            int MissionIndex = (int)MissionManager.Instance.m_MissionNow.m_MissionName + 1;

            // From index 15, a mission is blocked unless saved progress already reaches it or
            // there are enough stars. For example, next index 16 with Mission 15 and 17 stars
            // passes, because m_MissUnlockNeed[1] is 17.
            if (MissionIndex >= 15) //检测星星 特定关卡
            {
                if (GameDataManager.Mission >= MissionIndex)
                {
                    Close();
                    GameManager.Instance.StartMission((MissionName)MissionIndex);
                }
                else if(GameDataManager.HaveMissionStar >= m_MissUnlockNeed[MissionIndex-15])
                {
                    GameDataManager.Mission = MissionIndex;//保存下一关进度
                    Close();
                    GameManager.Instance.StartMission((MissionName)MissionIndex);
                }
                else
                {
                    // The cube ad is hidden before the not-enough-stars window opens over this
                    // one.
                    AdManager.Instance.HideCubeAd();
                    WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ResultStarNotEnough();
                }
            }
            else
            {
                Close();
                GameManager.Instance.StartMission((MissionName)MissionIndex);
            }           
        }

        /// <summary>
        /// 重玩
        /// </summary>
        public void Btn_Restart()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            Close();
            GameManager.Instance.StartMission(MissionManager.Instance.m_MissionNow.m_MissionName);

            GameDataManager.GamePause(PauseMask.Window,true);
           
        }

        /// <summary>
        /// 选关
        /// </summary>
        public void Btn_Other()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            GameManager.Instance.BackToStart();
            Close();
        }


        /// <summary>
        /// 全部通关
        /// </summary>
        public void PassAllLevel()
        {
            AdManager.Instance.HideBannerAd();
            AdManager.Instance.HideCubeAd();
            

            // Each platform branch chooses which MoreGameSprites image the all-pass panel shows;
            // any other platform leaves the current sprite.
            if(GameDataManager.m_Platform == GamePlatform.Google || GameDataManager.m_Platform == GamePlatform.Ios)
            {
                MoreGameImage.sprite = MoreGameSprites[0];
                MoreGameImage.SetNativeSize();
            }
            else if(GameDataManager.m_Platform == GamePlatform.P3839)   //小米渠道特殊处理
            {
                BtnTapTap.SetActive(false);
                MoreGameImage.sprite = MoreGameSprites[1];
                MoreGameImage.SetNativeSize();    
            }
            else if(GameDataManager.m_Platform == GamePlatform.Appstore)  //百度渠道
            {
                MoreGameImage.sprite = MoreGameSprites[1];
                MoreGameImage.SetNativeSize();
            }
                   
            // Applies the same aspect-ratio split to the back button before the panel appears.
            SetBackButtonScale();
            PassLevelPanel.SetActive(true);
            SoundManager.Instance.PlayEffect(SoundName.common_success);
            // Stores the all-pass flag as the string "1", the same form this code reads back
            // through GetSetttingData elsewhere.
            GameDataManager.SaveSetting("PassAllLevel", "1");
        }

        /// <summary>
        /// Uses the same aspect threshold of 2 as Init, applied instantly with zero-duration
        /// tweens.
        /// </summary>
        void SetBackButtonScale()
        {
            if (GameDataManager.ScreenAspect >= 2)
            {
                BackButton.DOScale(new Vector3(1f, 1f, 1f),0f);
                BackButton.DOAnchorPos(new Vector2(30f,-30f),0f);
            }
            else
            {
                BackButton.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0f);
                BackButton.DOAnchorPos(new Vector2(30f, -5f), 0f);
            }
        }

        public void Btn_Collect()
        {
            AdManager.Instance.HideCubeAd();
            NewImage.enabled = false;
            // Passes ClickFail, the index set by the last WhichFail call, so the collection window
            // opens on that item.
            WindowManager.Instance.OpenWindow<Window_Collect>(WindowName.Window_Collect).Btn_UnLockClick(ClickFail);
        }

        public static void Fail()
        {
            WindowManager.Instance.OpenWindow<Window_Result>(WindowName.Window_Result).Failed();
        }

        /// <summary>
        /// Failed runs on the opened window, then WhichFail runs on the window fetched by the same
        /// name, which sets up the collection item.
        /// </summary>
        public static void Fail(string OperationName)
        {            
            WindowManager.Instance.OpenWindow<Window_Result>(WindowName.Window_Result).Failed();
            WindowManager.Instance.GetWindow<Window_Result>(WindowName.Window_Result).WhichFail(OperationName);            
        }

        public static void Succ()
        {
            WindowManager.Instance.OpenWindow<Window_Result>(WindowName.Window_Result).Success();
        }

        /// <summary>
        /// Both fields hold the index chosen by the last WhichFail call and stay 0 until then.
        /// </summary>
        int ClickFail;
        int FailIndex;
        /// <summary>
        /// 判断是哪一关失败，播放点亮动画
        /// </summary>
        /// <param name="OperationName"></param>
        public void WhichFail(string OperationName)
        {
            // FailIndex defaults to 0, so an operation name that matches no entry is treated as
            // the first entry.
            FailIndex = 0;
            for (int i = 0; i < m_FailOperationName.Length; i++)
            {
                if (m_FailOperationName[i] == OperationName)
                {
                    FailIndex = i;
                    break;
                }
            }
            ClickFail = FailIndex;
            m_FailAnim.SetActive(true);            
            // Sprite asset names are 1-based: the loaded name ends in FailIndex + 1, so index 0
            // loads the asset ending in 1.
            m_FailAnim.GetComponent<Image>().sprite = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.shoponlinetextures, "收集_" + (FailIndex+1));
            // The first failure of an item saves its Collect flag and shows the new badge; later
            // failures leave the badge as it is.
            if (!GameDataManager.GetSetttingData("Collect" + FailIndex,false))
            {
                GameDataManager.SaveSetting("Collect" + FailIndex, "1");
                NewImage.enabled = true;
            }
            StartTalkingData.TalkingDataFailed(FailIndex);
        }

        public void Btn_Like()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            GameManager.Instance.BtnLike();
        }

        public void Btn_MoreGame()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            GameManager.Instance.BtnMoreGame();
        }

        public void Btn_Taptap()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            GameManager.Instance.BtnTapTap();
        }

        public void Btn_Weibo()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            GameManager.Instance.BtnWeiBo();
        }

    }
}
