/*
 * Drives the start screen. Init puts click handlers on the mission and lock-mask images and builds
 * a paused gift animation. Open refreshes the sound, language and platform visuals, then syncs the
 * mission grid with GameDataManager. Missions sit five to a page on a horizontal slider of
 * 640-unit pages, and the paging and selection methods share TurnNumber, IsMove and the
 * m_NowSelect/m_BeforeSelect pair. Picking a mission takes two taps: the first jumps to its page
 * and pulses it, the second starts it, while taps on locked masks go to the star-based unlock
 * check.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

namespace LorneRa
{
    public class Window_Start : WindowBase
    {
        public Image[] m_Mission;
        public Image[] m_MissionMask;
        public Image[] m_MissionSucc;
        public Image[] m_MissPage;
        public Text[] m_MissionLockText;
        public Text m_HaveMissionStar;
        public Image[] m_MissionStar;
        public Image[] m_MissionStar1;
        public Image[] m_MissionStar2;
        public GameObject m_MissionSelectGo;
        public RectTransform HSlider;
        public Image BtnLeft;
        public Image BtnRight;
        public Image PageNumber;
        public Sprite[] PageSprites;
        public Image[] Title;
        public Image[] StartGame;
        public Image m_Sound;
        public Sprite[] m_SoundSprites;
        public Text m_LanguageText;
        public Image MoreGameImage;
        public Sprite[] MoreGameSprites;
        public RectTransform BackButton;
        public RectTransform CollectButton;
        public GameObject BtnRerurnBuy;
        public GameObject BtnAddAll;
        public GameObject BtnUnLock;
        public GameObject BtnCleanInfo;
        public GameObject GiftPanel;
        public Image GiftNew;
        public RectTransform GiftLight;
        public Image GiftPhoto;
        public Sprite[] GiftPhotoSprite;
        public RectTransform Gift;
        public GameObject m_MissionStoryGo;
        public Text[] NewbieSubtitles;
        /// <summary>
        /// Holds the intro subtitle sequence so a second Btn_Start can kill it before building a
        /// new one.
        /// </summary>
        private Sequence m_Tweener;
        /// <summary>
        /// Built once in Init with auto-kill off, then replayed from the start by AddGift.
        /// </summary>
        private Sequence m_GiftSequence;
        private int haveMissStar;
        /// <summary>
        /// Current slider page, 0 to 5; Location, the slider buttons and TurnButton all read or
        /// write it.
        /// </summary>
        private int TurnNumber;
        /// <summary>
        /// True while a slider page turn is animating; it blocks further turns and
        /// RefreshMissionInfo until the tween completes.
        /// </summary>
        private bool IsMove;
        /// <summary>
        /// Counts taps on Btn_Test; above 100 the extra buttons appear.
        /// </summary>
        private int TestClick;

        public override void Init(WindowName Name)
        {
            base.Init(Name);

            for (int i = 0; i < m_Mission.Length; i++)
            {
                // Clicks on pixels with alpha below 0.1 pass through, so only the visible shape of
                // each mission image is clickable.
                m_Mission[i].alphaHitTestMinimumThreshold = 0.1f;
                // Copy of the loop variable so each listener captures its own mission number
                // instead of the final value of i.
                int index = i;
                Button Mission = m_Mission[index].gameObject.GetComponent<Button>();
                if (Mission == null)
                {
                    Mission = m_Mission[index].gameObject.AddComponent<Button>();
                }
                Mission.onClick.AddListener(() => { Btn_MissionSelect(index); });
            }

            for (int i = 0; i < m_MissionMask.Length; i++)
            {
                m_MissionMask[i].alphaHitTestMinimumThreshold = 0.1f;
                // The mask must catch raycasts so that a tap on a locked mission is routed to
                // Btn_MissionIsLock.
                m_MissionMask[i].raycastTarget = true;
                int index = i;
                Button Mask = m_MissionMask[index].gameObject.GetComponent<Button>();
                if (Mask == null)
                {
                    Mask = m_MissionMask[index].gameObject.AddComponent<Button>();
                }
                Mask.onClick.AddListener(() => { Btn_MissionIsLock(index); });
            }

            // Labels are filled by position: label 0 shows the first requirement, 15, label 1
            // shows 17, and so on for each entry in m_MissUnlockNeed.
            for (int i = 0; i < m_MissUnlockNeed.Length; i++)
            {
                m_MissionLockText[i].text = m_MissUnlockNeed[i].ToString();
            }

            // Timeline: Gift grows to scale 2 over 1s, holds until 1.5s, pops to 2.5 by 1.8s and
            // collapses to 0 by 2.1s. GiftLight shrinks to 0.8 from 1.8s and holds until 2.6s,
            // then shrinks to 0 while sliding to 50 units below BtnUnLock's Y, ending at 3.4s.
            // BtnUnLock's position is read once here, not at playback.
            m_GiftSequence = DOTween.Sequence()
                .Insert(0, Gift.DOScale(new Vector3(2f, 2f, 1f), 1f))
                .Insert(1f, Gift.DOScale(new Vector3(2f, 2f, 1f), 0.5f))
                .Insert(1.5f, Gift.DOScale(new Vector3(2.5f, 2.5f, 1f), 0.3f))
                .Insert(1.8f, Gift.DOScale(new Vector3(0, 0, 1f), 0.3f))
                .Insert(1.8f, GiftLight.DOScale(new Vector3(0.8f,0.8f,1), 0.3f))
                .Insert(2.1f, GiftLight.DOScale(new Vector3(0.8f, 0.8f, 1), 0.5f))
                .Insert(2.6f, GiftLight.DOScale(new Vector3(0, 0, 1), 0.8f))
                .Insert(2.6f, GiftLight.DOLocalMoveY(BtnUnLock.GetComponent<RectTransform>().localPosition.y - 50, 0.8f))
                .SetAutoKill(false)
                .OnComplete(() => {
                    // Hides the panel at the end of each replay, so AddGift must show it again
                    // before restarting.
                    GiftPanel.SetActive(false);
                })
                .Pause();
        }

        public override void Open()
        {
            base.Open();
            // GeneralSetup runs before OpenUnlockMission, and both read GameDataManager afresh on
            // every open, so Btn_UnLockMission can call Open to redraw.
            GeneralSetup();
            OpenUnlockMission();
        }

        public void GeneralSetup()
        {
            SoundManager.Instance.PlayBGM(SoundName.Bgm_Normal);

            m_LanguageText.text = LanguageManager.Instance.GetText("10000");
            SetTitle();

            // Sprite 0 means sound on and sprite 1 means off; Btn_SoundClick uses the same
            // mapping.
            if (!GameDataManager.IsOpenSound)
            {
                m_Sound.sprite = m_SoundSprites[1];
            }
            else
            {
                m_Sound.sprite = m_SoundSprites[0];
            }

            // Google and Ios builds get sprite 0 and every other platform gets sprite 1;
            // SetNativeSize resizes the image to whichever sprite is set.
            if (GameDataManager.m_Platform == GamePlatform.Google || GameDataManager.m_Platform == GamePlatform.Ios)
            {
                MoreGameImage.sprite = MoreGameSprites[0];
                MoreGameImage.SetNativeSize();
            }
            else
            {
                MoreGameImage.sprite = MoreGameSprites[1];
                MoreGameImage.SetNativeSize();
            }
            GameDataManager.IsInGame = true;
        }

        public void OpenUnlockMission()
        {
            m_HaveMissionStar.text = (GameDataManager.HaveMissionStar).ToString();
            SetCollectStar();

            // Snaps the slider to the page holding the current mission (Mission 7 gives page 1)
            // before the arrows are refreshed.
            Location(GameDataManager.Mission);
            TurnButton();
            for (int i = 0; i < m_Mission.Length; i++)
            {
                // Completion marks come from saved settings keyed MissionSucc plus the index; this
                // loop only turns marks on.
                if (GameDataManager.GetSetttingData("MissionSucc" + i))
                {
                    m_MissionSucc[i].SetActive(true);
                }
            }
            for (int i = 0; i < m_Mission.Length; i++)
            {
                // Missions up to and including the saved Mission are playable; with Mission 3,
                // buttons 0 to 3 are enabled and the rest disabled.
                if (i <= GameDataManager.Mission)
                {
                    m_Mission[i].GetComponent<Button>().enabled = true;
                }
                else
                {
                    m_Mission[i].GetComponent<Button>().enabled = false;
                }
            }

            // With TestUnlockMission saved, every mask is hidden whatever Mission is; otherwise
            // masks cover exactly the missions above Mission.
            if (GameDataManager.GetSetttingData("TestUnlockMission"))
            {
                for (int i = 0; i < m_MissionMask.Length; i++)
                {
                    m_MissionMask[i].SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < m_MissionMask.Length; i++)
                {
                    if (i <= GameDataManager.Mission)
                    {
                        m_MissionMask[i].SetActive(false);
                    }
                    else
                    {
                        m_MissionMask[i].SetActive(true);
                    }
                }
            }
        }

        public void Btn_Start()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);

            // The intro story plays only until StartGuide is saved, which RefreshMissionInfo does
            // when the first mission starts.
            if (!GameDataManager.GetSetttingData("StartGuide"))
            {
                m_MissionStoryGo.SetActive(true);
                // Kills a sequence left from an earlier press so two subtitle sequences never run
                // together.
                if (m_Tweener != null)
                {
                    m_Tweener.Kill();
                }
                // The text key is typed out linearly over 7s, then after a 1s pause the subtitle
                // fades to full alpha from 8s to 9s before OnComplete fires.
                m_Tweener = DOTween.Sequence().Insert(0, NewbieSubtitles[0].DOText(LanguageManager.Instance.GetText("155"), 7f).SetEase(Ease.Linear))
                    .Insert(8f, NewbieSubtitles[0].DOFade(1, 1).SetEase(Ease.Linear))
                    .SetAutoKill(false)
                    .OnComplete(() =>
                    {
                        // Opens the selection on the current mission and raises mission 0 through
                        // the highlight overlay's AddCanvas with 100, guiding the first start.
                        m_MissionSelectGo.SetActive(true);
                        m_MissionStoryGo.SetActive(false);
                        RefreshMissionInfo(GameDataManager.Mission);
                        UIRoot.Instance.m_HighLight.ShowHighLight();
                        UIRoot.Instance.m_HighLight.AddCanvas(m_Mission[0].gameObject, 100);
                    });
            }
            else
            {
                // Returning players skip the story; RefreshMissionInfo pre-selects the current
                // mission so one more tap starts it.
                m_MissionSelectGo.SetActive(true);
                RefreshMissionInfo(GameDataManager.Mission);
            }
        }

        public void Btn_CloseSelect()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            m_MissionSelectGo.SetActive(false);
            // Only a real selection (index 0 or above) has a pulse to stop; -2 means none.
            if (m_NowSelect >= 0)
            {
                m_Mission[m_NowSelect].rectTransform.DOKill();
                m_Mission[m_NowSelect].rectTransform.DOScale(Vector3.one, 0.1f);
            }
            // Resets to the no-selection sentinels so the next tap is treated as a first tap.
            m_BeforeSelect = -1;
            m_NowSelect = -2;
        }

        public void Btn_MissionSelect(int Missionindex)
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            RefreshMissionInfo(Missionindex);
        }

        public void RefreshMissionInfo(int Missionindex)
        {
            // Ignored while a page turn animates, so a tap cannot start a second slider move
            // during the 1s turn.
            if (IsMove)
            {
                return;
            }
            // Jumps the slider straight to the tapped mission's page and updates the arrows and
            // page number.
            Location(Missionindex);
            TurnButton();

            // A second tap on the already pulsing mission starts it; any other tap only changes
            // the selection.
            if (m_NowSelect == Missionindex)
            {
                // On the first start ever, removes the tutorial highlight and saves StartGuide so
                // Btn_Start skips the story next time.
                if (!GameDataManager.GetSetttingData("StartGuide"))
                {
                    UIRoot.Instance.m_HighLight.HideHighLight();
                    UIRoot.Instance.m_HighLight.RemoveCanvas();
                    GameDataManager.SaveSetting("StartGuide", "1");
                }

                // m_NowSelect equals Missionindex here and is cast straight to MissionName, so
                // mission indices and enum values must line up.
                GameManager.Instance.StartMission((MissionName)m_NowSelect);
                // DOKill stops the endless yoyo pulse before scaling back to 1, and the selection
                // resets so the next tap selects again.
                m_Mission[Missionindex].rectTransform.DOKill();
                m_Mission[Missionindex].rectTransform.DOScale(Vector3.one, 0.1f);
                m_NowSelect = -2;
                m_BeforeSelect = -1;
            }
            else
            {
                //记录上一次选择的关卡
                if (m_NowSelect < 0)
                {
                    // First selection: the mission pulses between its scale and MScale every 0.5s,
                    // looping until killed.
                    m_Mission[Missionindex].rectTransform.DOScale(MScale, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                    m_NowSelect = Missionindex;
                }
                else
                {
                    // Switching from 3 to 7, for example, sets m_BeforeSelect to 3, stops mission
                    // 3 and returns it to scale 1, and starts mission 7 pulsing.
                    m_BeforeSelect = m_NowSelect;
                    m_NowSelect = Missionindex;
                    m_Mission[m_BeforeSelect].rectTransform.DOKill();
                    m_Mission[m_BeforeSelect].rectTransform.DOScale(Vector3.one, 0.1f);
                    m_Mission[Missionindex].rectTransform.DOScale(MScale, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                }
            }
        }

        private void SetCollectStar()
        {
            // Missions come in blocks of ten, each with its own star array: 0–9 use m_MissionStar,
            // 10–19 m_MissionStar1 and 20–29 m_MissionStar2. Each mission owns a run of slots
            // sized by m_MissCollectCount, so the arrays need at least 21, 19 and 16 entries.
            int index = 0;
            int index1 = 0;
            int index2 = 0;
            for (int i = 0; i < m_MissCollectCount.Length; i++)
            {
                // Saved collect count for mission i, stored as text under Collect_M plus i, with
                // "0" when absent.
                int count = int.Parse(GameDataManager.GetCollectData("Collect_M" + i, "0"));
                if (i < 10)
                {
                    // Lights the first count slots of this mission's run, capped by the run's
                    // size; mission 1 owns slots 0 and 1, and a count of 1 lights slot 0 only.
                    for (int j = index; j < (index + m_MissCollectCount[i]); j++)
                    {
                        if (j < (index + count))
                        {
                            m_MissionStar[j].SetActive(true);
                        }
                    }
                    // Advances the offset so mission 2 starts at slot 2; each block keeps its own
                    // offset, starting at zero.
                    index += m_MissCollectCount[i];
                }
                else if (i < 20)
                {
                    for (int j = index1; j < (index1 + m_MissCollectCount[i]); j++)
                    {
                        if (j < (index1 + count))
                        {
                            m_MissionStar1[j].SetActive(true);
                        }
                    }
                    index1 += m_MissCollectCount[i];
                }
                else if (i < 30)
                {
                    for (int j = index2; j < (index2 + m_MissCollectCount[i]); j++)
                    {
                        if (j < (index2 + count))
                        {
                            m_MissionStar2[j].SetActive(true);
                        }
                    }
                    index2 += m_MissCollectCount[i];
                }
            }
        }

        private void TurnButton()
        {
            // Page 0 turns the left arrow off, page 5 turns the right arrow off, and any other
            // page shows both; the slider buttons do not clamp TurnNumber themselves.
            if (TurnNumber == 0)
            {
                BtnLeft.SetActive(false);
                BtnRight.SetActive(true);
            }
            else if (TurnNumber == 5)
            {
                BtnLeft.SetActive(true);
                BtnRight.SetActive(false);
            }
            else
            {
                BtnLeft.SetActive(true);
                BtnRight.SetActive(true);
            }

            // PageSprites needs one sprite per page, six in all.
            PageNumber.sprite = PageSprites[TurnNumber];
            PageNumber.SetNativeSize();
        }

        /// <summary>
        /// Five missions per page and 640 units per page: Local 12 gives TurnNumber 2 and anchor X
        /// -1280, and a duration of 0 moves the slider at once. Negative values land on page 0, and
        /// 30 or more matches no branch and leaves TurnNumber as it was. The parameter IsMove hides
        /// the field of the same name and only decides whether to move.
        /// </summary>
        private void Location(int Local, bool IsMove = true)
        {
            if (Local < 5)
            {
                TurnNumber = 0;
                if (IsMove)
                {
                    HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
                }
            }
            else if (Local >= 5 && Local < 10)
            {
                TurnNumber = 1;
                if (IsMove)
                {
                    HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
                }
            }
            else if (Local >= 10 && Local < 15)
            {
                TurnNumber = 2;
                if (IsMove)
                {
                    HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
                }
            }
            else if (Local >= 15 && Local < 20)
            {
                TurnNumber = 3;
                if (IsMove)
                {
                    HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
                }
            }
            else if (Local >= 20 && Local < 25)
            {
                TurnNumber = 4;
                if (IsMove)
                {
                    HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
                }
            }
            else if (Local >= 25 && Local < 30)
            {
                TurnNumber = 5;
                if (IsMove)
                {
                    HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
                }
            }
        }

        public void Btn_SliderLeft()
        {
            // IsMove blocks further turns until the 1s slide completes; TurnNumber changes first
            // so TurnButton shows the arrows of the target page.
            if (!IsMove)
            {
                SoundManager.Instance.PlayEffect(SoundName.common_button);
                IsMove = true;
                TurnNumber--;
                TurnButton();
                HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 1f).OnComplete(() =>
                {
                    IsMove = false;
                });
            }
        }

        public void Btn_SliderRight()
        {
            // Mirrors Btn_SliderLeft one page to the right; going to page 1 slides HSlider to X
            // -640 over 1s.
            if (!IsMove)
            {
                SoundManager.Instance.PlayEffect(SoundName.common_button);
                IsMove = true;
                TurnNumber++;
                TurnButton();
                HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 1f).OnComplete(() =>
                {
                    IsMove = false;
                });
            }
        }

        public void SetTitle()
        {
            // Hides every title and start image, then shows the pair for the language code: 1 uses
            // index 0, 2 index 1, 6 index 2, and any other code falls back to index 1 like 2.
            for (int i = 0; i < Title.Length; i++)
            {
                Title[i].SetActive(false);
            }
            for (int i = 0; i < StartGame.Length; i++)
            {
                StartGame[i].enabled = false;
            }
            switch (GameDataManager.Language)
            {
                case 1:
                    Title[0].SetActive(true);
                    StartGame[0].enabled = true;
                    break;
                case 2:
                    Title[1].SetActive(true);
                    StartGame[1].enabled = true;
                    break;
                case 6:
                    Title[2].SetActive(true);
                    StartGame[2].enabled = true;
                    break;
                default:
                    Title[1].SetActive(true);
                    StartGame[1].enabled = true;
                    break;
            }
        }

        public void Btn_MissionIsLock(int index)
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);

            // Star unlocking opens only after mission 14 is completed; before that, every masked
            // mission answers with the locked message.
            if (GameDataManager.GetSetttingData("MissionSucc" + 14))
            {
                // Only the next mission in order can be unlocked; with Mission 14, mask 15 checks
                // m_MissUnlockNeed[0], which is 15 stars.
                if (index == GameDataManager.Mission + 1)
                {
                    // Stars are compared, not spent: with 16 stars mission 15 unlocks, Mission
                    // becomes 15, and RefreshMissionInfo snaps to its page and pulses it.
                    if (GameDataManager.HaveMissionStar >= m_MissUnlockNeed[index - 15])
                    {
                        m_MissionMask[index].SetActive(false);
                        m_Mission[index].GetComponent<Button>().enabled = true;
                        GameDataManager.Mission += 1;
                        RefreshMissionInfo(GameDataManager.Mission);
                    }
                    else
                    {
                        WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW)
                            .StartStarNotEnough();
                    }
                }
                else
                {
                    WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW)
                        .MissionIsLock();
                }
            }
            else
            {
                WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW)
                    .MissionIsLock();
            }
        }

        public void Btn_SoundClick()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            // Sprite and sound state flip together, matching the 0 on, 1 off mapping used in
            // GeneralSetup.
            if (GameDataManager.IsOpenSound)
            {
                GameDataManager.IsOpenSound = false;
                m_Sound.sprite = m_SoundSprites[1];
                SoundManager.Instance.StopSound();
            }
            else
            {
                // Turning sound back on restarts the normal BGM and plays the click again after
                // StartSound.
                GameDataManager.IsOpenSound = true;
                m_Sound.sprite = m_SoundSprites[0];
                SoundManager.Instance.StartSound();
                SoundManager.Instance.PlayBGM(SoundName.Bgm_Normal);
                SoundManager.Instance.PlayEffect(SoundName.common_button);
            }
        }

        public void Btn_LanguageClick()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            // Cycles 1 to 2 to 6 and back to 1; any other code is left unchanged.
            switch (GameDataManager.Language)
            {
                case 1:
                    GameDataManager.Language = 2;
                    break;
                case 2:
                    GameDataManager.Language = 6;
                    break;
                case 6:
                    GameDataManager.Language = 1;
                    break;
            }
            // The label is read only after GetLanguageInfo has been called for the new code.
            SetTitle();
            LanguageManager.Instance.GetLanguageInfo();
            m_LanguageText.text = LanguageManager.Instance.GetText("10000");
        }

        public void Btn_Back()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            m_MissionSelectGo.SetActive(false);
            // Unlike Btn_CloseSelect, stops the pulse on every mission, not only the selected one.
            for (int i = 0; i < m_Mission.Length; i++)
            {
                m_Mission[i].rectTransform.DOKill();
                m_Mission[i].rectTransform.DOScale(Vector3.one, 0.1f);
            }

            m_BeforeSelect = -1;
            m_NowSelect = -2;
        }

        public void Btn_Photo()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            WindowManager.Instance.OpenWindow<Window_PhotoAlbum>(WindowName.Window_PhotoAlbum);
            // Clears the marker that AddGift shows.
            GiftNew.SetActive(false);
        }

        public void Btn_Collect()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            WindowManager.Instance.OpenWindow<Window_Collect>(WindowName.Window_Collect);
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

        public void AddGift(int index)
        {
            GiftNew.SetActive(true);
            // The index picks the gift sprite; the panel is shown before Restart because the
            // sequence's OnComplete hides it.
            GiftPhoto.sprite = GiftPhotoSprite[index];
            GiftPhoto.SetNativeSize();
            GiftPanel.SetActive(true);
            // Restart replays the prebuilt sequence from time 0, even if an earlier run is still
            // playing.
            m_GiftSequence.Restart();
        }

        public void Btn_Test()
        {
            // The counter never resets here, so the 101st tap and every later one show the three
            // extra buttons.
            TestClick++;
            if (TestClick > 100)
            {
                BtnAddAll.SetActive(true);
                BtnUnLock.SetActive(true);
                BtnCleanInfo.SetActive(true);
            }
        }

        public void Btn_UnLockMission()
        {
            // 29 is the last of the 30 missions; the saved TestUnlockMission flag makes
            // OpenUnlockMission hide every mask, and Open redraws the screen with the new values.
            GameDataManager.Mission = 29;
            GameDataManager.SaveSetting("TestUnlockMission", "1");
            GameDataManager.SaveSetting("Mission1Finsh", "1");
            Open();
        }

        public void Btn_LockMission()
        {
            // Wipes all PlayerPrefs and deletes three saved files; the screen is not redrawn here.
            PlayerPrefs.DeleteAll();
            FileUtils.DeleteFile("GameTips");
            FileUtils.DeleteFile("Setting");
            FileUtils.DeleteFile("Collect");
            Debug.Log("已删除数据");
        }

        public void Btn_Add()
        {
            GameDataManager.IsSkipAD = true;
        }
        /// <summary>
        /// 每关有几个收集品
        /// </summary>
        int[] m_MissCollectCount = { 0, 2, 2, 1, 2, 2, 3, 3, 2, 4, 1, 4, 2, 2, 2, 1, 1, 0, 3, 3, 2, 1, 2, 2, 2, 1, 2, 2, 1, 1 };
        /// <summary>
        /// 解锁需求
        /// </summary>
        int[] m_MissUnlockNeed = { 15, 17, 19, 21, 23, 25, 27, 29, 31, 32, 34, 36, 38, 40, 42 };
        /// <summary>
        /// Sentinels: -1 means no previous selection and -2 means no current selection; -2 never
        /// equals a valid mission index, so a first tap is never taken as a second.
        /// </summary>
        int m_BeforeSelect = -1;
        int m_NowSelect = -2;

        /// <summary>
        /// Peak scale of the selection pulse; Z stays 1.
        /// </summary>
        Vector3 MScale = new Vector3(1.1f, 1.1f, 1f);
    }
}
