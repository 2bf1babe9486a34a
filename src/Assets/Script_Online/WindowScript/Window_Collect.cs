/*
 * Builds and runs a paged grid of collectible items. Init creates one button per collectible,
 * places 12 per page in the page containers, and keeps parallel lists of each item's unlocked
 * image, locked image and new marker, all indexed by collectible number. Open reads saved settings
 * to show unlocked items, new markers and the progress bar, then refreshes the page arrows.
 * Clicking an item opens one of two popups, whose scale tweens share the IsMovePop flag. The
 * locked popup can reveal its unlock hint after a rewarded ad, or directly when IsSkipAD is set.
 * Paging slides HSlider by 640 units per page, tracked in TurnNumber.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class Window_Collect : WindowBase
    {
        /// <summary>
        /// 收集品的数量
        /// </summary>
        public int m_CollectCount=48;
        /// <summary>
        /// Image on child 0 of each item prefab, shown once the collectible is unlocked; entry i
        /// belongs to collectible i.
        /// </summary>
        private List<Image> m_CreateUnlockCollect = new List<Image>();
        /// <summary>
        /// Image on child 1 of each item, the locked look; hidden by UnLockCollect once the item is
        /// unlocked.
        /// </summary>
        private List<Image> m_CreateLockCollect = new List<Image>();
        /// <summary>
        /// Marker on child 2 of each item, visible for unlocked items that have not been clicked
        /// yet.
        /// </summary>
        private List<Image> m_CreateNew = new List<Image>();
        private List<CollectBtn> m_CollectBtn = new List<CollectBtn>();
        /// <summary>
        /// Page containers indexed by page number. Item i goes to container i / 12, so the default
        /// 48 items fill containers 0 to 3, while the paging code allows a fifth page.
        /// </summary>
        public RectTransform[] CollectItems;
        public GameObject LockPop;
        public RectTransform LockPopPanel;
        public GameObject UnLockPop;
        public RectTransform UnLockPopPanel;
        public Image UnlockPopCollect;
        public Text LockText;
        public Text CanUnLockText;
        public Text CanUnLockNumber;
        /// <summary>
        /// Hint button in the locked popup; hidden once the hint for that item has been seen.
        /// </summary>
        public Image LockTipBtn;
        public Text UnlockConditions;
        public Text LockTipText;
        public Text UnLockText;
        public Text UnLockCollectCount;
        public Text AllCollectCount;
        /// <summary>
        /// Filled image whose fillAmount is the unlocked fraction set by UnLockCollect.
        /// </summary>
        public Image m_ProgressBar;
        public RectTransform BackButton;
        //是否在移动
        private bool IsMovePop = false;
        /// <summary>
        /// Content strip moved horizontally to x = TurnNumber × -640, so each page step is 640
        /// units.
        /// </summary>
        public RectTransform HSlider;

        //进度条目标值
        private float NowTargetValue = 1;
        //向左滑动按钮
        public Image BtnLeft;
        //向右滑动按钮
        public Image BtnRight;
        //翻页数字
        public Image PageNumber;
        //存放数字图片的数组
        public Sprite[] PageSprites;
        /// <summary>
        /// Collectible index last shown in the locked popup; LookTips uses it to know which hint to
        /// save and report.
        /// </summary>
        private int WhichLook = 0;
        //滑动列表次数
        private int TurnNumber;
        //是否已经移动
        private bool IsMove=false;
        public override void Init(WindowName Name)
        {
            // Base setup runs before the items are built.
            base.Init(Name);

            RectTransform tmpCollect;


            for (int i = 0; i < m_CollectCount; i++)
            {
                //生成收集物预设体
                tmpCollect = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset<GameObject>(AssetBundleNames.shoponlineprefabs, "BtnCollect")).GetComponent<RectTransform>();
                //设置到选定的父物体下
                if (i<12)
                {
                    // Twelve items per page. For example, i = 30 fails i < 12 and i < 24 but
                    // passes i < 36, so it goes to CollectItems[2]. An index of 60 or more matches
                    // no branch and gets no page parent.
                    tmpCollect.transform.SetParent(CollectItems[0]);
                }
               else if (i < 12+12)
                {
                    tmpCollect.transform.SetParent(CollectItems[1]);
                }
                else if (i < 12 + 12+12)
                {
                    tmpCollect.transform.SetParent(CollectItems[2]);
                }
                else if (i < 12 + 12 +12+12)
                {
                    tmpCollect.transform.SetParent(CollectItems[3]);
                }
                else if (i < 12 + 12 +12+12+12)
                {
                    tmpCollect.transform.SetParent(CollectItems[4]);
                }
                // Scale is reset to 1 after reparenting, because SetParent keeps world scale by
                // default and a scaled container would otherwise change the item's local scale.
                tmpCollect.transform.localScale = new Vector3(1, 1, 1);
                //保存物体脚本引用
                m_CollectBtn.Add(tmpCollect.GetComponent<CollectBtn>());
                //保存解锁收集物
                m_CreateUnlockCollect.Add(tmpCollect.transform.GetChild(0).GetComponent<Image>());
                //设置解锁收集物的图片
                m_CreateUnlockCollect[i].sprite = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.shoponlinetextures,"收集_"+(i+1));
                //保存未解锁收集物
                m_CreateLockCollect.Add(tmpCollect.transform.GetChild(1).GetComponent<Image>());
                //new！
                m_CreateNew.Add(tmpCollect.transform.GetChild(2).GetComponent<Image>());
            }
            // j copies i because a C# for-loop variable is shared by all iterations; capturing i
            // would make every listener use its final value, m_CollectCount.
            for (int i=0;i < m_CollectCount; i++)
            {
                int j = i;
                UnityEngine.UI.Button tmpButton = m_CreateUnlockCollect[j].gameObject.GetComponent<UnityEngine.UI.Button>();
                // A Button is added only when the image lacks one, so an image that already has
                // one keeps it and gets no second component.
                if (tmpButton == null)
                {
                    tmpButton = m_CreateUnlockCollect[j].gameObject.AddComponent<UnityEngine.UI.Button>();
                }
                tmpButton.onClick.AddListener(delegate () { Btn_UnLockClick(j); });
            }
            // Same wiring for the locked images, which open the unlock-condition popup instead.
            for (int i = 0; i < m_CollectCount; i++)
            {
                int j = i;
                UnityEngine.UI.Button tmpButton = m_CreateLockCollect[j].gameObject.GetComponent<UnityEngine.UI.Button>();
                if (tmpButton == null)
                {
                    tmpButton = m_CreateLockCollect[j].gameObject.AddComponent<UnityEngine.UI.Button>();
                }
                tmpButton.onClick.AddListener(delegate () { Btn_LockClick(j); });
            }
            // The back button layout depends only on screen aspect, so it is set once here rather
            // than on each Open.
            SetBackButtonScale();
        }
        public override void Open()
        {
            // UnLockCollect reads saved state on every open, so items unlocked while the window
            // was closed show up. TurnButton restores the arrows and page number for TurnNumber,
            // which keeps its value from the last visit.
            base.Open();
            AdManager.Instance.HideBannerAd();


            //更新收集品信息
            UnLockCollect();
            //翻页按钮状态刷新
            TurnButton();

            SwitchOffOn();
        }
        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        ///适配刘海屏背景
        /// </summary>
        private void SetBackButtonScale()
        {
            // Tweens with duration 0 apply their values at once. An aspect of 2 or more keeps full
            // scale with the button 50 units down; smaller aspects use 0.8 scale and 5 units down.
            if (GameDataManager.ScreenAspect >= 2)
            {
                BackButton.DOScale(new Vector3(1, 1, 1), 0);
                BackButton.DOAnchorPos(new Vector2(30, -50), 0);
            }
            else
            {
                BackButton.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0);
                BackButton.DOAnchorPos(new Vector2(30, -5), 0);
            }
        }




        /// <summary>
        /// 关闭收集界面
        /// </summary>
        public void Btn_CloseCollect()
        {
            Close();

            SoundManager.Instance.PlayEffect(SoundName.common_button);
            Window_Result tmpResult = WindowManager.Instance.GetWindow<Window_Result>(WindowName.Window_Result);
            // The cube ad is shown only when the result window exists and is active, the build is
            // not flagged IsWhiteBag, and the platform is neither of the two excluded ones.
            if (tmpResult != null && tmpResult.gameObject.activeInHierarchy && !GameDataManager.IsWhiteBag && GameDataManager.m_Platform != GamePlatform.Oppo && GameDataManager.m_Platform != GamePlatform.Vivo)
            {
                AdManager.Instance.ShowCubeAd();
            }
        }
        /// <summary>
        /// 进度条，更新已经解锁数目和未解锁总数
        /// </summary>
        public void UnLockCollect()
        {
            // Counts saved Collect flags and changes only unlocked entries, so a locked item keeps
            // its current state, at first the prefab's. Example: 12 of 48 unlocked gives 12 / 48 =
            // 0.25 for the bar; the float casts keep integer division from giving 0.
            int Number = 0;
            for (int i = 0; i < m_CollectCount; i++)
            {
                if (GameDataManager.GetSetttingData("Collect"+i))
                {
                    #region NEW
                    //如果没有点击过收集物
                    if (!GameDataManager.GetSetttingData("IsClickCollect" + i))
                    {
                        // The marker stays until the item is clicked, which saves IsClickCollect
                        // for it in Btn_UnLockClick.
                        m_CreateNew[i].Visiable();
                    }
                    else
                    {
                        m_CreateNew[i].InVisiable();
                    }
                    #endregion
                    //隐藏未解锁收集物
                    m_CreateLockCollect[i].gameObject.SetActive(false);
                    //显示解锁收集物
                    m_CreateUnlockCollect[i].gameObject.SetActive(true);
                    //已解锁数目加一
                    Number++;
                }
            }
            //文本显示收集品总数
            AllCollectCount.text = m_CollectCount.ToString();
            //文本显示已解锁数目
            UnLockCollectCount.text = Number.ToString();
            //更新目标值
            NowTargetValue = (float)Number / (float)m_CollectCount;
            //进度条赋值
            m_ProgressBar.fillAmount = NowTargetValue;
        }
        /// <summary>
        /// 点击未解锁收集物时，开启提示解锁界面
        /// </summary>
        /// <param name="index"></param>
        public void Btn_LockClick(int index)
        {
            //打开解锁条件弹窗（弹窗里播放按钮声音）
            Btn_LockPopOpen();
            //传递值
            SwitchLockPop(index);
        }

        /// <summary>
        /// 点击解锁收集物时，开启已解锁界面
        /// </summary>
        /// <param name="index"></param>
        public void Btn_UnLockClick(int index)
        {
            //打开已解锁界面（弹窗里播放按钮声音）
            Btn_UnLockPopOpen();
            //转换值
            SwitchUnLockPop(index);
            // The first click saves IsClickCollect for this index and hides its new marker; later
            // clicks skip both.
            if (!GameDataManager.GetSetttingData("IsClickCollect" + index))
            {
                GameDataManager.SaveSetting("IsClickCollect" + index, "1");
                m_CreateNew[index].InVisiable();
            }
            //根据点击的解锁物，移动滑动页面
            if (index<12)
            {
                // Jumps instantly (duration 0) to the page holding the item, in effect page =
                // index / 12: index 30 gives TurnNumber 2 and x = -1280. TurnButton runs first so
                // the arrows match the new page.
                TurnNumber = 0;
                TurnButton();
                HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
            }
            else if (index<24)
            {
                TurnNumber = 1;
                TurnButton();
                HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
            }
            else if (index<36)
            {
                TurnNumber = 2;
                TurnButton();
                HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
            }
            else if (index<48)
            {
                TurnNumber = 3;
                TurnButton();
                HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
            }
            else if (index < 60)
            {
                TurnNumber = 4;
                TurnButton();
                HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 0);
            }
        }
        /// <summary>
        /// 打开解锁条件弹窗
        /// </summary>
        public void Btn_LockPopOpen()
        {
            // While any popup tween is running, this returns at once with no sound; callers such
            // as Btn_LockClick still go on to fill the popup's texts.
            if (IsMovePop)
                return;

            SoundManager.Instance.PlayEffect(SoundName.common_button);

            // IsMovePop is shared by all four popup open and close methods, so a running tween on
            // one popup blocks the others until its OnComplete clears the flag.
            IsMovePop = true;

            LockPop.SetActive(true);
            // Grows to full size in 0.5 s with an overshooting ease, starting from the panel's
            // current scale, normally the 0.7 a close leaves behind.
            LockPopPanel.DOScale(new Vector2(1.0f, 1.0f), 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                IsMovePop = false;
            });
        }
        /// <summary>
        /// 关闭解锁条件弹窗
        /// </summary>
        public void Btn_LockPopClose()
        {
            if (IsMovePop)
                return;

            IsMovePop = true;

            SoundManager.Instance.PlayEffect(SoundName.common_button);
            // The popup is deactivated only after the 0.5 s shrink to 0.7 finishes, and the panel
            // stays at 0.7 for the next open.
            LockPopPanel.DOScale(new Vector2(0.7f, 0.7f), 0.5f).OnComplete(() => 
            {
                IsMovePop = false;

                LockPop.SetActive(false);
            });
        }

        /// <summary>
        /// 打开已解锁弹窗
        /// </summary>
        public void Btn_UnLockPopOpen()
        {
            // Same shared guard as the locked popup, so the two popups cannot animate at once.
            if (IsMovePop)
                return;

            IsMovePop = true;

            SoundManager.Instance.PlayEffect(SoundName.common_button);
            UnLockPop.SetActive(true);
            UnLockPopPanel.DOScale(new Vector2(1.0f, 1.0f), 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                IsMovePop = false;
            });
        }

        /// <summary>
        /// 关闭已解锁弹窗
        /// </summary>
        public void Btn_UnLockPopClose()
        {
            if (IsMovePop)
                return;

            IsMovePop = true;

            SoundManager.Instance.PlayEffect(SoundName.common_button);
            // Deactivation waits for the shrink to finish, as in Btn_LockPopClose.
            UnLockPopPanel.DOScale(new Vector2(0.7f, 0.7f), 0.5f).OnComplete(() =>
            {
                IsMovePop = false;
                UnLockPop.SetActive(false);
            });
        }




        /// <summary>
        /// 传递已解锁物图片和收集名字
        /// </summary>
        /// <param name="CollectIndex"></param>
        private void SwitchUnLockPop(int CollectIndex)
        {
            // The index is 0-based but sprite names are 1-based, matching Init: index 5 loads
            // sprite number 6 while the name text uses "Ach_5".
            UnlockPopCollect.sprite = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.shoponlinetextures, "收集_" + (CollectIndex + 1));
            UnLockText.text = LanguageManager.Instance.GetText("Ach_" + CollectIndex);
        }

        /// <summary>
        /// 传递未解锁物解锁条件及相关提示文本
        /// </summary>
        /// <param name="CollectIndex"></param>
        private void SwitchLockPop(int CollectIndex)
        {

            // All texts are filled every time; the visibility block below decides whether the
            // unlock condition or the hint button shows.
            LockTipText.text = LanguageManager.Instance.GetText("177");
            CanUnLockText.text = LanguageManager.Instance.GetText("171");
            LockText.text = LanguageManager.Instance.GetText("Ach_" + CollectIndex);
            UnlockConditions.text = LanguageManager.Instance.GetText("AchGet_" + CollectIndex);
            CanUnLockNumber.text = LanguageManager.Instance.GetText("AchGetMiss_" + CollectIndex);
            // Kept for LookTips, which runs later from the hint button.
            WhichLook = CollectIndex;
            
            // A saved LookTipCollect flag means the hint was already unlocked for this item, so
            // the conditions show straight away.
            if (GameDataManager.GetSetttingData("LookTipCollect" + CollectIndex))
            {
                LockTipBtn.SetActive(false);
                CanUnLockText.SetActive(true);
                CanUnLockNumber.SetActive(true);
                UnlockConditions.SetActive(true);
            }
            else
            {
                LockTipBtn.SetActive(true);
                CanUnLockText.SetActive(false);
                CanUnLockNumber.SetActive(false);
                UnlockConditions.SetActive(false);
            }
        }

        /// <summary>
        /// 已经观看过提示，记录下来以及transform切换
        /// </summary>
        public void LookTips()
        {
            // With IsSkipAD the hint is revealed and saved without an ad. Otherwise a ready
            // rewarded ad must report success, and when none is ready a not-ready notice is shown
            // and nothing is saved.
            if (GameDataManager.IsSkipAD)
            {
                //激励视频按钮消失
                LockTipBtn.SetActive(false);
                //解锁条件显示
                CanUnLockText.SetActive(true);
                CanUnLockNumber.SetActive(true);
                UnlockConditions.SetActive(true);
                //记录下看过提示
                GameDataManager.SaveSetting("LookTipCollect" + WhichLook, "1");
                // Reports the 1-based collectible number, so WhichLook 0 is reported as 1.
                StartTalkingData.TalkingDataWatchAd(WhichLook + 1);
            }
            else
            {
                if (AdManager.Instance.IsRewardAdOk())
                {
                    // WhichLook is read when the ad callback runs, so the hint saved is the one
                    // for the index current at that moment.
                    AdManager.Instance.ShowRewardAd((bool isSucceed) =>
                    {
                        if (isSucceed)
                        {
                            //激励视频按钮消失
                            LockTipBtn.SetActive(false);
                            //解锁条件显示
                            CanUnLockText.SetActive(true);
                            CanUnLockNumber.SetActive(true);
                            UnlockConditions.SetActive(true);
                            //记录下看过提示
                            GameDataManager.SaveSetting("LookTipCollect" + WhichLook, "1");
                            StartTalkingData.TalkingDataWatchAd(WhichLook + 1);
                            SwitchOffOn();
                        }
                    });
                }
                else
                {
                    WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ShowAdNotReady();
                }
            }
        }
        private void SwitchOffOn() {}

        #region 滑动列表
        /// <summary>
        /// 滑动开关
        /// </summary>
        private void TurnButton()
        {
            // Page 0 hides the left arrow and page 4 the right one. Btn_SliderLeft and
            // Btn_SliderRight do no range check, so these hidden arrows are what keep TurnNumber
            // within 0 to 4.
            if (TurnNumber == 0)
            {
                BtnLeft.SetActive(false);
                BtnRight.SetActive(true);
            }
            else if (TurnNumber == 4)
            {
                BtnLeft.SetActive(true);
                BtnRight.SetActive(false);
            }
            else
            {
                BtnLeft.SetActive(true);
                BtnRight.SetActive(true);
            }
            // PageSprites is indexed by page, so it needs at least five sprites; SetNativeSize
            // resizes the image to each sprite's own size.
            PageNumber.sprite = PageSprites[TurnNumber];
            PageNumber.SetNativeSize();
        }
        /// <summary>
        /// 向左翻页
        /// </summary>
        public void Btn_SliderLeft()
        {
            // IsMove blocks further presses during the 1 s slide. TurnNumber changes at once, so
            // the arrows and page number update before the move ends; from page 2 the strip slides
            // to x = -640.
            if (!IsMove)
            {
                SoundManager.Instance.PlayEffect(SoundName.common_button);
                IsMove = true;
                TurnNumber--;
                TurnButton();
                HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 1).OnComplete(() =>
                {
                    IsMove = false;
                });
            }
          
        }
        /// <summary>
        /// 向右翻页，回调
        /// </summary>
        public void Btn_SliderRight()
        {
            // Mirror of Btn_SliderLeft: from page 2 the target is page 3, x = -1920.
            if (!IsMove)
            {
                SoundManager.Instance.PlayEffect(SoundName.common_button);
                IsMove = true;
                TurnNumber++;
                TurnButton();
                HSlider.DOAnchorPos(new Vector2(TurnNumber * -640, 0), 1).OnComplete(() =>
                {
                    IsMove = false;
                });
            }
        }
        #endregion
    }
}
