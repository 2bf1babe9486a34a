/*
 * Shows the hint pages a player has unlocked for the current mission and lets them unlock more.
 * Open works out the mission number, pauses the game and calls ShowTyep, which turns on one of
 * three child panels: the paged tip viewer when the mission already has unlocked tips, the
 * first-buy panel when some tip still has an unmet condition, or the no-tip panel. EnterTip loads
 * the unlocked tip IDs into nowMisAreadyBuyTipIDs and sorts them. nowIndex then tracks the shown
 * page as the previous and next buttons move through that list, and stepping past its end unlocks
 * the next buyable tip through TipManager. Reward-ad handlers unlock tips or set a per-mission
 * setting flag, then redraw with ShowTyep.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

namespace LorneRa
{
    /// <summary>
    /// Opened through the static OpenWindow helper; the public fields are set in the Inspector,
    /// while the three panels are found by child name in Awake.
    /// </summary>
    public class Window_AlreadyBuyTip : WindowBase
    {
        /// <summary>
        /// 第一次进入显示看视频/看文字
        /// </summary>
        [Header("第一次进入显示看视频/看文字")]
        public GameObject FirstLook;
        /// <summary>
        /// ShowTyep fills this with the localized text whose key is "SaveTipData" plus the mission
        /// number, the same string that serves as the setting key.
        /// </summary>
        public Text FirstLookText;

        /// <summary>
        /// 第二次进入显示解锁
        /// </summary>
        [Header("第二次进入显示解锁")]
        public Text SecondConfirm;
        /// <summary>
        /// Shown instead of FirstLook once SecondWatchAd has saved the per-mission "SaveTipData"
        /// setting.
        /// </summary>
        public GameObject SecondLook;
        /// <summary>
        /// 当前页数
        /// </summary>
        public Image SecondPageNumber;
        /// <summary>
        /// 总页数
        /// </summary>
        public Image SecondCountPageNumber;

        /// <summary>
        /// 存放页数的图片
        /// </summary>
        public Sprite[] PageSprites;

        /// <summary>
        /// ShowImage puts each tip's sprite here, and the AspectRatioFitter cached from it in Awake
        /// keeps the sprite's proportions.
        /// </summary>
        public Image m_TipImage;
        public RectTransform m_TipImageConent;
        public Image m_BtnPreImage;
        public Image m_BtnNextImage;
        /// <summary>
        /// ShowLastImage sets this mask's alpha to 100/255.
        /// </summary>
        public Image m_MaskImage;
        public Text m_titleText;
        /// <summary>
        /// These three panels are looked up by child name in Awake, and each branch of ShowTyep
        /// turns on exactly one of them.
        /// </summary>
        GameObject tipPanel;
        GameObject firstBuyPanel;
        public Text firstBuyPanelYes;
        public Text firstBuyPanelNo;

        public Text NoBuyPanelYes;
        GameObject noTipPanel;
        public Image m_videoImage;
        AspectRatioFitter m_AspectRatioFitter;

        /// <summary>
        /// Unlocked tip IDs for the current mission, sorted as text in EnterTip; nowIndex points
        /// into it and newly unlocked IDs are appended at the end.
        /// </summary>
        List<string> nowMisAreadyBuyTipIDs = new List<string>();
        /// <summary>
        /// Zero-based index of the page on screen; SetPageNumber uses the same value to pick the
        /// PageSprites entry.
        /// </summary>
        int nowIndex;
        int infoCount;
        Vector2 initPos;
        /// <summary>
        /// Mission enum value plus one, set in Open; every TipManager query here uses it, so Open
        /// has to run before ShowTyep or any button handler.
        /// </summary>
        int m_MissionId;
        void Awake()
        {
            // The stored position is the window's anchored position raised by 50 units.
            RectTransform rect = (RectTransform)transform;
            initPos = rect.anchoredPosition;
            initPos.y += 50;
            // Transform.Find returns null for a missing child, so renaming one of these panels
            // makes the .gameObject read throw.
            tipPanel = transform.Find("TipsPanel").gameObject;
            firstBuyPanel = transform.Find("FirstBuyPanel").gameObject;
            noTipPanel = transform.Find("NoBuyPanel").gameObject;
            // All three panels start hidden until ShowTyep picks one.
            tipPanel.SetActive(false);
            firstBuyPanel.SetActive(false);
            noTipPanel.SetActive(false);
            m_AspectRatioFitter = m_TipImage.gameObject.GetComponent<AspectRatioFitter>();
        }
        public override void Init(WindowName Name)
        {
            base.Init(Name);

        }
        public override void Open()
        {
            base.Open();

            // Labels are read from LanguageManager on every Open, so a language change shows up
            // the next time the window opens.
            firstBuyPanelYes.text = LanguageManager.Instance.GetText("177");
            firstBuyPanelNo.text = LanguageManager.Instance.GetText("193");
            SecondConfirm.text = LanguageManager.Instance.GetText("193");
            NoBuyPanelYes.text = LanguageManager.Instance.GetText("124");

            GameDataManager.GamePause(0);

            // Example: a mission enum value of 2 gives mission number 3, which is used for
            // TipManager lookups and in the key "SaveTipData3".
            m_MissionId = (int)MissionManager.Instance.m_MissionNow.m_MissionName + 1;
            // Has to come after m_MissionId is set, because the panel choice and every tip lookup
            // depend on it.
            ShowTyep();

        }
        public override void Close()
        {
            base.Close();
            // Open paused with mask 0; closing calls GamePause again with PauseMask.Window.
            GameDataManager.GamePause(PauseMask.Window);

            nowIndex = 0;
            infoCount = 0;

            // Leaves the window empty for the next Open, where EnterTip reloads the list from
            // TipManager.
            nowMisAreadyBuyTipIDs.Clear();
        }
        bool IsNowMissionAreadyBuyTip()
        {
            // Any unlocked tip for m_MissionId selects the viewer; an empty list sends ShowTyep to
            // the first-buy or no-tip panel.
            if (TipManager.Instance.GetMissionAreadyBuyTips(m_MissionId).Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the whole window from the current TipManager state; the ad and reward handlers
        /// call it again after unlocking so both the panel choice and the pages update.
        /// </summary>
        void ShowTyep()
        {
            if (IsNowMissionAreadyBuyTip())//有已经购买的提示
            {
                tipPanel.SetActive(true);
                firstBuyPanel.SetActive(false);
                noTipPanel.SetActive(false);

                // SetPageCount indexes PageSprites with the mission's total tip count minus one,
                // so PageSprites needs at least that many sprites.
                SetPageCount();
                //判断如果没有第二次提示 显示看视频图文并茂  否则显示确认  
                int id = (int)MissionManager.Instance.m_MissionNow.m_MissionName + 1;
                FirstLookText.text = LanguageManager.Instance.GetText("SaveTipData" + id);
                //第一次点击进来显示观看
                SetPageNumber(0);
                // The flag is written by the parameterless SaveTipData after the second ad, so
                // FirstLook stays up until that ad has been watched or skipped.
                if (GameDataManager.GetSetttingData("SaveTipData" + id))
                {
                    FirstLook.SetActive(false);
                    SecondLook.SetActive(true);
                }
                else
                {
                    FirstLook.SetActive(true);
                    SecondLook.SetActive(false);
                }
                // EnterTip then sets the real page number, replacing the SetPageNumber(0) call
                // above.
                EnterTip();
            }
            else
            {
                // EnterFisrtTip ignores unlock state, so any tip of the mission with an unmet
                // condition brings up the first-buy panel.
                TipsInfo firstNotBuyTip = EnterFisrtTip();//没有购买任何提示，检查未购买的

                if (firstNotBuyTip == null)//没有需要提示的
                {
                    tipPanel.SetActive(false);
                    firstBuyPanel.SetActive(false);
                    noTipPanel.SetActive(true);
                }
                else
                {
                    noTipPanel.SetActive(false);
                    tipPanel.SetActive(false);
                    firstBuyPanel.SetActive(true);
                }

            }
        }

        /// <summary>
        /// 开始根据已经购买的提示状态，初始化界面
        /// </summary>
        void EnterTip()
        {
            m_videoImage.SetActive(false);
            infoCount = 0;
            nowMisAreadyBuyTipIDs.Clear();
            // The field now holds TipManager's result; the Clear above was applied to the previous
            // list object.
            nowMisAreadyBuyTipIDs = TipManager.Instance.GetMissionAreadyBuyTips(m_MissionId);
            //升序排序
            for (int i = 1; i < nowMisAreadyBuyTipIDs.Count; i++)
            {
                // For each i, comparing with every earlier entry and swapping whenever entry i is
                // smaller inserts it into the sorted prefix, so the IDs end up in ascending text
                // order. Example: b, c, a becomes a, b, c when i=2 swaps first with b and then
                // with c. The comparison is on text, so "10" comes before "9".
                for (int j = 0; j < i; j++)
                {
                    if (string.Compare(nowMisAreadyBuyTipIDs[i], nowMisAreadyBuyTipIDs[j]) < 0)
                    {
                        string temp = nowMisAreadyBuyTipIDs[j];
                        nowMisAreadyBuyTipIDs[j] = nowMisAreadyBuyTipIDs[i];
                        nowMisAreadyBuyTipIDs[i] = temp;
                    }
                }
            }
            //开始初始化
            if (nowMisAreadyBuyTipIDs.Count > 0)
            {
                if (nowMisAreadyBuyTipIDs.Count == 1)//只有一张图片
                {
                    //设置按钮状态
                    m_BtnPreImage.gameObject.SetActive(false);
                    m_BtnNextImage.gameObject.SetActive(false);

                    m_videoImage.SetActive(false);

                    // With a single ID this shows index 0 and sets page 0.
                    ShowLastImage();
                    //是否达成信息行为
                    if (IsCheckOk(nowMisAreadyBuyTipIDs[0]))
                    {
                        // Whether or not the single tip's conditions are all met, Next and the
                        // video icon appear only when CheckBuy still finds a locked buyable tip;
                        // in the met case with nothing left, Previous is turned on.
                        if (CheckBuy() != null)
                        {
                            m_BtnNextImage.SetActive(true);
                            m_videoImage.SetActive(true);
                        }
                        else
                        {
                            m_BtnPreImage.gameObject.SetActive(true);
                            m_BtnNextImage.gameObject.SetActive(false);
                            firstBuyPanel.SetActive(false);
                        }
                    }
                    else
                    {
                        if (CheckBuy() != null)
                        {
                            m_BtnNextImage.SetActive(true);
                            m_videoImage.SetActive(true);
                        }
                    }
                }
                else//不止一张图片
                {
                    m_BtnPreImage.gameObject.SetActive(false);
                    m_videoImage.SetActive(false);
                    // Will hold the index, in sorted order, of the first tip whose conditions are
                    // not all met; it stays -1 when every unlocked tip is met.
                    int id = -1;//记录第一个要展示的（未达成的）提示ID  索引
                    for (int i = 0; i < nowMisAreadyBuyTipIDs.Count; i++)
                    {
                        string itemInfoId = nowMisAreadyBuyTipIDs[i];
                        if (!IsCheckOk(itemInfoId))//显示未达成对应ID对应的信息   
                        {
                            ShowImageById(itemInfoId);
                            id = i;
                            break;
                        }
                    }

                    if (id > -1)
                    {
                        //展示的是最后一个已经购买的提示
                        if (id + 1 == nowMisAreadyBuyTipIDs.Count)
                        {
                            // The first unmet tip is the last unlocked one, so Next and the video
                            // icon depend on CheckBuy, and Previous is shown whenever there is
                            // more than one page.
                            m_videoImage.SetActive(false);
                            m_BtnNextImage.gameObject.SetActive(false);
                            if (CheckBuy() != null)
                            {
                                m_videoImage.SetActive(true);
                                m_BtnNextImage.gameObject.SetActive(true);
                            }
                            if (nowMisAreadyBuyTipIDs.Count == 1)
                            {
                                m_BtnPreImage.gameObject.SetActive(false);
                            }
                            else
                            {
                                m_BtnPreImage.gameObject.SetActive(true);
                            }

                            ShowLastImage();
                        }
                        else//展示的是第（1->N-1）个已购买的提示信息
                        {
                            // The unmet tip comes before the end: Previous is hidden only on the
                            // first page, and Next is shown because later unlocked pages exist.
                            if (id == 0)
                            {
                                m_BtnPreImage.gameObject.SetActive(false);
                                if (id + 1 == nowMisAreadyBuyTipIDs.Count)
                                {
                                    if (CheckBuy() != null)
                                    {
                                        m_videoImage.SetActive(true);
                                        m_BtnNextImage.gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        m_BtnNextImage.gameObject.SetActive(false);
                                        firstBuyPanel.SetActive(false);
                                    }
                                }
                            }
                            else
                            {
                                m_BtnPreImage.gameObject.SetActive(true);
                            }
                            m_BtnNextImage.gameObject.SetActive(true);
                        }
                    }
                    else//变量未找到未达成的  展示已经购买的最后一个信息
                    {
                        // Every unlocked tip is met, so the viewer opens on the final page; Next
                        // stays visible only when CheckBuy finds another tip to unlock.
                        ShowLastImage();
                        m_BtnPreImage.gameObject.SetActive(true);
                        TipsInfo t = CheckBuy();
                        m_BtnNextImage.gameObject.SetActive(true);
                        if (t != null)
                        {
                            m_videoImage.SetActive(true);
                            m_BtnNextImage.gameObject.SetActive(true);
                        }
                        else
                        {
                            m_BtnNextImage.gameObject.SetActive(false);
                            firstBuyPanel.SetActive(false);
                        }
                    }
                }
                RefreshToalGold();
            }
            else
            {
                Close();
            }

        }

        /// <summary>
        /// 判断是否为最后一张提示图片
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        bool isShowLast(int index)
        {
            // Example: with 3 IDs, index 2 returns true.
            if (index + 1 == nowMisAreadyBuyTipIDs.Count)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 展示最后一张解锁的图片
        /// </summary>
        public void ShowLastImage()
        {
            // With an empty list this would be -1; the calls in EnterTip are only reached after
            // the list is found to have entries.
            nowIndex = nowMisAreadyBuyTipIDs.Count - 1;
            ShowImage(nowIndex);
            SetPageNumber(nowIndex);

            //去除遮挡
            Color color = m_MaskImage.color;
            // 100/255 is an alpha of about 0.39.
            color.a = 100f / 255f;
            m_MaskImage.color = color;
        }

        /// <summary>
        /// 展示广告中的图片
        /// </summary>
        /// <param name="ID"></param>
        public void NowUnlockImage(string ID)
        {
            // OnBtnNextTouch has already moved nowIndex one past the old end, so after the append
            // nowIndex is the new last index and the new tip is shown. Example: with 2 IDs,
            // nowIndex goes from 1 to 2, the append makes 3 IDs, and index 2 is displayed.
            // ShowReward does not advance nowIndex first, but it calls ShowTyep right afterwards.
            nowMisAreadyBuyTipIDs.Add(ID);
            ShowImage(nowIndex);
            if (nowMisAreadyBuyTipIDs.Count > 0)
            {
                m_BtnPreImage.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 根据索引展示图片
        /// </summary>
        /// <param name="index"></param>
        void ShowImage(int index)
        {
            // Indexes outside the list are ignored, and the previous tip stays on screen.
            if (nowMisAreadyBuyTipIDs.Count > 0 && index > -1 && index < nowMisAreadyBuyTipIDs.Count)
            {
                string id = nowMisAreadyBuyTipIDs[index];
                TipsInfo t = TipManager.Instance.GetTipInfoByID(id);
                m_titleText.text = LanguageManager.Instance.GetText(t.TipLanguage);
                Sprite s = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.shoponlinetextures, t.PicName);
                m_TipImage.sprite = s;
                // Example: a 600 by 300 sprite rect gives a ratio of 2, so the fitter keeps the
                // image twice as wide as it is tall.
                m_AspectRatioFitter.aspectRatio = s.textureRect.width / s.textureRect.height;

            }
        }

        /// <summary>
        /// 根据图片ID展示图片
        /// </summary>
        /// <param name="id"></param>
        void ShowImageById(string id)
        {
            // Linear search; if the ID is not found, nothing changes, nowIndex included.
            for (int i = 0; i < nowMisAreadyBuyTipIDs.Count; i++)
            {
                if (nowMisAreadyBuyTipIDs[i].Equals(id))
                {
                    ShowImage(i);
                    nowIndex = i;
                    SetPageNumber(nowIndex);
                    break;
                }
            }
        }

        /// <summary>
        /// 更新界面
        /// </summary>
        public void OnBtnPreTouch()
        {
            // Going below zero is clamped back to 0, so the first page stays shown. The video icon
            // is hidden on any page reached this way, since it is only turned on for the last
            // page.
            nowIndex--;
            if (nowIndex >= 0)
            {
                m_BtnNextImage.gameObject.SetActive(true);
                ShowImage(nowIndex);
                if (nowIndex == 0)
                {
                    m_BtnPreImage.gameObject.SetActive(false);
                }
                m_videoImage.SetActive(false);
            }
            else
            {
                nowIndex = 0;
            }
            SetPageNumber(nowIndex);
        }
        public void OnBtnNextTouch()
        {
            nowIndex++;
            // Previous becomes usable as soon as there is more than one page to go back to.
            if (nowMisAreadyBuyTipIDs.Count > 1)
            {
                m_BtnPreImage.gameObject.SetActive(true);
            }
            bool isShow = false;
            if (nowIndex < nowMisAreadyBuyTipIDs.Count)//显示之前已经展示过的提示
            {
                ShowImage(nowIndex);
                isShow = true;
                Debug.Log("---isShow = true---");
                // On the last unlocked page, Next and the video icon stay only if CheckBuy finds a
                // locked buyable tip; otherwise Next is hidden.
                if (nowIndex + 1 >= nowMisAreadyBuyTipIDs.Count)
                {
                    if (CheckBuy() != null)
                    {
                        m_videoImage.SetActive(true);
                        m_BtnNextImage.SetActive(true);
                    }
                    else
                    {
                        m_BtnNextImage.SetActive(false);
                    }
                }
                else
                {
                    Debug.Log("===========OnBtnNextTouch===========1");
                }
            }
            else//购买下一张新的提示
            {
                // Past the end of the list: the first locked buyable tip, if any, is marked
                // unlocked in TipManager and appended as a new page, with or without ads skipped.
                TipsInfo t = CheckBuy();
                if (t != null)
                {
                    if (GameDataManager.IsSkipAD)
                    {
                        SaveTipData(t.ID);
                        NowUnlockImage(t.ID);
                        if (CheckBuy() != null)
                        {
                            m_BtnNextImage.gameObject.SetActive(true);
                        }
                        else
                        {
                            m_BtnNextImage.SetActive(false);
                        }
                    }
                    else
                    {
                        //看广告后解锁
                        SaveTipData(t.ID);
                        NowUnlockImage(t.ID);
                        if (CheckBuy() != null)
                        {
                            m_BtnNextImage.gameObject.SetActive(true);
                        }
                        else
                        {
                            m_BtnNextImage.SetActive(false);
                        }
                    }
                }
                else
                {
                    // Nothing is left to unlock, so the index steps back to the last existing page
                    // before SetPageNumber runs.
                    nowIndex--;
                    m_BtnNextImage.gameObject.SetActive(false);

                    firstBuyPanel.SetActive(false);
                    m_BtnPreImage.gameObject.SetActive(true);
                }
            }

            SetPageNumber(nowIndex);
        }

        /// <summary>
        /// 获取当前任务，当前提示中同类型可购买且未解锁的一条提示（可能设置不可购买的）
        /// </summary>
        /// <returns></returns>
        TipsInfo CheckBuy()
        {
            // Returns the first tip in TipManager's list for the mission that has an unmet
            // condition and is not unlocked yet, or null. Example: tips A (all met), B (unmet,
            // unlocked) and C (unmet, locked) give C.
            TipsInfo t = null;
            List<TipsInfo> oldMissionAllTips = TipManager.Instance.GetNowMissionAllTipsInfo(m_MissionId);
            if (oldMissionAllTips != null)
            {
                for (int i = 0; i < oldMissionAllTips.Count; i++)
                {
                    if (IsCanBuy(oldMissionAllTips[i].ID))
                    {
                        if (!TipManager.Instance.IsUnLock(oldMissionAllTips[i].ID))
                        {
                            t = oldMissionAllTips[i];
                            break;
                        }
                    }
                }
            }

            return t;
        }

        /// <summary>
        /// 当前提示是否达成
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool IsCheckOk(string id)
        {
            // Condition is a comma-separated list of operation names, and the tip counts as met
            // only if GetOperation returns true for every one; the loop checks all entries without
            // stopping early. Example: "a,b" with only a done returns false.
            string[] conditions = TipManager.Instance.GetTipInfoByID(id).Condition.Split(',');
            bool allSetting = true;
            for (int i = 0; i < conditions.Length; i++)
            {
                if (!GameDataManager.GetOperation(conditions[i]))
                {
                    allSetting = false;
                }
            }
            return allSetting;
        }

        /// <summary>
        /// 当前ID提示是否可以购买（即所有触发条件不全满足则表示可购买）
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        bool IsCanBuy(string ID)
        {
            // The opposite of IsCheckOk: true at the first unmet condition, false when every
            // condition is met. Example: "a,b" with only a done returns true, so that tip can
            // still be bought.
            bool isCanBuy = true;
            string[] conditions = TipManager.Instance.GetTipInfoByID(ID).Condition.Split(',');
            bool hasUnmetCondition = false;
            for (int i = 0; i < conditions.Length; i++)
            {

                if (!GameDataManager.GetOperation(conditions[i]))
                {//条件中有没有打开的操作
                    hasUnmetCondition = true;
                    break;//跳出循环
                }

            }
            if (!hasUnmetCondition)
            {
                isCanBuy = false;
            }

            return isCanBuy;
        }

        /// <summary>
        /// 将已经解锁的提示ID保存下来
        /// </summary>
        void SaveTipData(string ID)
        {
            // This overload marks one tip as unlocked in TipManager; the parameterless overload
            // instead writes the per-mission ad flag.
            TipManager.AddUnLockTip(ID);
        }


        void RefreshToalGold()
        {
        }

        /// <summary>
        /// 跳转到商店界面（从金币不足提示弹窗）
        /// </summary>
        public void Btn_GoStore()
        {
            // The store window opens first, then this window closes.
            WindowManager.Instance.OpenWindow<Window_Store>(WindowName.Window_Store);
            Close();
        }

        //========= Level 0 =============================
        /// <summary>
        /// Close button in the buyPanel.
        /// </summary>
        public void Btn_FirstPanelClose()
        {
            Close();
        }

        /// <summary>
        /// Buy button in the list.
        /// </summary>
        public void Btn_FirstPanelBuyTip()
        {
        }

        /// <summary>
        /// 获取当前任务，当前提示中第一条可购买的提示
        /// </summary>
        /// <returns></returns>
        TipsInfo EnterFisrtTip()
        {
            // Unlike CheckBuy, this ignores unlock state: it returns the first mission tip with
            // any unmet condition, or null when every tip is met or the list is null.
            TipsInfo t = null;
            List<TipsInfo> oldMissionAllTips = TipManager.Instance.GetNowMissionAllTipsInfo(m_MissionId);
            if (oldMissionAllTips != null)
            {
                for (int i = 0; i < oldMissionAllTips.Count; i++)
                {
                    if (IsCanBuy(oldMissionAllTips[i].ID))//是否满足提示条件，可以购买
                    {
                        t = oldMissionAllTips[i];
                        break;
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// 购买提示（弃用代码）
        /// </summary>
        public void OnBtnBuyPuzzles()
        {
        }

        //--------------------------------方法-------------------------------------
        public static Window_AlreadyBuyTip OpenWindow()
        {
            return  WindowManager.Instance.OpenWindow<Window_AlreadyBuyTip>(WindowName.Window_AlreadyBuyTip);
        }
        /// <summary>
        /// 获取窗口  仅支持已经被打开的窗口
        /// </summary>
        /// <returns></returns>
        public static Window_AlreadyBuyTip GetWindow()
        {
            return WindowManager.Instance.GetWindow<Window_AlreadyBuyTip>(WindowName.Window_AlreadyBuyTip);
        }
        #region show tip new
        public void OnClickYesButton()
        {
            // With ads skipped or IsWhiteBag set, every tip is unlocked right away without an ad.
            if (GameDataManager.IsSkipAD||GameDataManager.IsWhiteBag)
            {
                UnlockAllTip();
                ShowTyep();
                return;
            }
            // Mission number 1 (enum value 0) unlocks every tip without an ad but still sends the
            // ad-watch analytics event.
            if (m_MissionId==1)
            {
                UnlockAllTip();
                ShowTyep();
                StartTalkingData.TalkingDataWatchAd("提示界面_文字提示_ ");
                return;
            }
            if (AdManager.Instance.IsRewardAdOk())
            {
                // The callback acts only when isSucceed is true; a failed ad leaves the window as
                // it was.
                AdManager.Instance.ShowRewardAd((isSucceed) => {
                    if (isSucceed)//第一次观看广告成功
                    {
                        UnlockAllTip();
                        ShowTyep();
                        Debug.Log("第一次看广告成功 " + isSucceed);
                        StartTalkingData.TalkingDataWatchAd("提示界面_文字提示_ ");
                    }
                });
            }
            else
            {
                // When no reward ad is ready, the Window_CW popup shows the not-ready message
                // instead.
                WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ShowAdNotReady();
            }
        }
        public void ShowReward()
        {
            // Unlocks one more tip, the first locked buyable one from CheckBuy, then ShowTyep
            // rebuilds the viewer from TipManager so that tip is included.
            TipsInfo t = CheckBuy();
            if (t != null)
            {
                SaveTipData(t.ID);
                NowUnlockImage(t.ID);
                ShowTyep();
            }
        }
        public void OnClickNoButton()
        {
            // Closes through the base window's close handler.
            Btn_CloseWindow();
        }
        #endregion

        /// <summary>
        /// 看广告后解锁
        /// </summary>
        public void SecondWatchAd()
        {
            // With ads skipped, the switch to SecondLook happens at once; otherwise only a
            // successful reward ad saves the flag that ShowTyep reads on later opens.
            if (GameDataManager.IsSkipAD)
            {
                FirstLook.SetActive(false);
                SecondLook.SetActive(true);
                SaveTipData();
                return;
            }
            if (AdManager.Instance.IsRewardAdOk())
            {
                AdManager.Instance.ShowRewardAd((isSucceed) => {
                    if (isSucceed)//第二次观看广告成功
                    {
                        FirstLook.SetActive(false);
                        SecondLook.SetActive(true);

                        SaveTipData();
                        Debug.Log("第二次看广告图文并茂 " + isSucceed);
                        StartTalkingData.TalkingDataWatchAd("提示界面_图文提示_ ");
                    }
                });
            }
            else
            {
                WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ShowAdNotReady();
            }
        }

        /// <summary>
        /// 记录第一次看视频/文字点击
        /// </summary>
        void SaveTipData()
        {
            // Works out the same number as m_MissionId from the current mission. Example: enum
            // value 4 writes setting "SaveTipData5" as "1".
            int id = (int)MissionManager.Instance.m_MissionNow.m_MissionName + 1;
            GameDataManager.SaveSetting("SaveTipData" + id, "1");
        }

        /// <summary>
        /// 提示界面 解锁所有提示图片
        /// </summary>
        public void UnlockAllTip()
        {
            //所有图片解锁
            List<TipsInfo> oldMissionAllTips = TipManager.Instance.GetNowMissionAllTipsInfo(m_MissionId);
            // A null tip list unlocks nothing.
            if (oldMissionAllTips != null)
            {
                for (int i = 0; i < oldMissionAllTips.Count; i++)
                {
                    // Marks each tip of the mission unlocked, one call at a time, through the ID
                    // overload.
                    SaveTipData(oldMissionAllTips[i].ID);
                }
            }
        }

        void SetPageNumber(int number)
        {
            // number is the zero-based page index, so the first page uses PageSprites[0];
            // SetNativeSize then resizes the image to the chosen sprite.
            SecondPageNumber.sprite = PageSprites[number];

            SecondPageNumber.SetNativeSize();
        }
        void SetPageCount()
        {
            List<TipsInfo> tipInfo = TipManager.Instance.GetNowMissionAllTipsInfo(m_MissionId);

            // Example: a mission with 3 tips uses PageSprites[2], the same sprite the third page
            // shows. An empty tip list gives index -1 and a null list throws, so either one fails
            // here.
            SecondCountPageNumber.sprite = PageSprites[tipInfo.Count - 1];

            SecondCountPageNumber.SetNativeSize();
        }

        /// <summary>
        ///任务提示下的按钮点击
        /// </summary>
        public void Btn_PleaseLook()
        {
            // Plays the button sound before opening the Window_CW popup for the mission tip.
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).PleaseLookTip();
        }
    }
}
