/*
 * Shows one reusable confirmation dialog in one of two layouts: a single OK button or a Yes/Cancel
 * pair. It fills the title and body from the language tables and stores what each button does in
 * two callback fields. Every Show-style method first calls OpenCWOk or OpenCWYesNo, which pick the
 * layout, hide the collect shortcut and clear both callbacks. Only after that does it assign
 * callbacks or override button text, since the reverse order would wipe them. The button handlers
 * close the window before running the stored callback, so a callback can reopen and refill the
 * dialog, as ShowSkip does when gold runs short.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace LorneRa
{
    public class Window_CW : WindowBase
    {
        public Text m_CWTitleText;
        public Text m_CWContent;
        public Text m_CWOKText;
        public Text m_CWYesText;
        public Text m_CWNoText;

        public GameObject m_CWYNGo;
        public GameObject m_CWOkGo;

        public GameObject m_StartNeed;
        public GameObject m_ResultNeed;

        public GameObject m_GoCollect;

        public RectTransform m_TweenTrans;

        /// <summary>
        /// Action run by the Yes/OK button after the window closes; both layout methods reset it to
        /// null, so it lasts for one showing of the dialog.
        /// </summary>
        private Action m_YesCallback;
        /// <summary>
        /// Action run by the Cancel button after closing; when it is null, Cancel only closes the
        /// dialog.
        /// </summary>
        private Action m_CancelCallback;

        public void Btn_CWYes()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            // Close comes before the callback so that a callback which calls Open and refills the
            // dialog, as in ShowSkip, leaves it visible instead of being closed straight after.
            Close();
            if (m_YesCallback != null)
                m_YesCallback();
        }

        public void Btn_CWCancel()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);

            Close();
            if (m_CancelCallback != null)
                m_CancelCallback();
        }


        private void OpenCWOk()
        {
            // Resets the OK label to the default Yes text, so callers that want other wording must
            // assign it after this call, as ShowInterAdTip and StartStarNotEnough do.
            m_CWOKText.SetText(TextID.Yes);

            m_CWOkGo.SetActive(true);
            m_CWYNGo.SetActive(false);

            // The collect shortcut is hidden on every layout switch; only the star-not-enough
            // dialogs turn it back on, after the switch.
            m_GoCollect.SetActive(false);
            m_YesCallback = null;
            m_CancelCallback = null;
        }

        private void OpenCWYesNo()
        {
            m_CWYesText.SetText(TextID.Yes);
            // The two labels are reset here too, so ResultStarNotEnough sets its own Yes and No
            // texts only after calling this.
            m_CWNoText.SetText(TextID.Cancel);


            m_CWOkGo.SetActive(false);
            m_CWYNGo.SetActive(true);

            m_GoCollect.SetActive(false);
            m_YesCallback = null;
            m_CancelCallback = null;
        }

        public void ShowReturnBuySuccess()
        {
            m_CWTitleText.text = null;
            m_CWContent.SetText(TextID.RestoreSuccess);
            // Any loading overlay is closed before the result is shown, so the OK dialog is not
            // left under it.
            UIRoot.Instance.CloseLoading(false);
            OpenCWOk();
        }

        public void ShowReturnBuyFailed()
        {
            m_CWTitleText.text = null;
            m_CWContent.SetText(TextID.RestoreFailed);
            UIRoot.Instance.CloseLoading(false);
            OpenCWOk();
        }

        public void ShowConnectionFailed()
        {
            m_CWTitleText.SetText(TextID.ConnectionFailed);
            m_CWContent.SetText(TextID.ConnectionFailed);
            UIRoot.Instance.CloseLoading(false);
            OpenCWOk();
        }

        public void ShowSkip(int Num, Action YesCallBack, Action CancelCallBack = null)
        {
            m_CWTitleText.text = string.Empty;
            // Text entry "130" carries a [consume] placeholder that is replaced by the cost, so
            // Num = 50 puts 50 into the message.
            m_CWContent.text = LanguageManager.Instance.GetText("130").Replace("[consume]", Num.ToString());
            OpenCWYesNo();
            // The gold check happens when Yes is pressed, not when the dialog opens. Example: with
            // Num = 50 and Gold = 30 the check fails, so the already closed window is reopened
            // with the gold-not-enough text and a Yes that opens the store. YesCallBack is not
            // run, and no gold is taken in this method.
            m_YesCallback = () =>
            {
                if (GameDataManager.Gold >= Num)
                {
                    YesCallBack.Invoke();
                }
                else
                {
                    Open();
                    m_CWTitleText.SetText(TextID.GoldNotEnough);
                    m_CWContent.SetText(TextID.GoldNotEnough);
                    // OpenCWYesNo clears m_CancelCallback, so Cancel on this second dialog only
                    // closes it, even when a CancelCallBack was passed.
                    OpenCWYesNo();
                    m_YesCallback = () =>
                    {
                        WindowManager.Instance.OpenWindow<Window_Store>(WindowName.Window_Store);
                       
                    };
                    Debug.Log("金币不足");
                }
            };
            // OpenCWYesNo has just nulled the field, so += here acts as a plain assignment.
            if (CancelCallBack != null)
                m_CancelCallback += CancelCallBack;
        }
        public void ShowADMaxConfirm()
        {
            m_CWTitleText.text = string.Empty;
            m_CWContent.SetText(TextID.VideoNotReady);
            OpenCWYesNo();
            // OpenCWOk runs last and overrides the Yes/No switch, so the dialog ends up in the
            // single-button layout with no callbacks.
            OpenCWOk();
        }
        /// <summary>
        /// 观看视频跳过，exchange-->skip
        /// </summary>
        /// <param name="YesSkip"></param>
        public void WatchADSkip(Action YesSkip)
        {
            m_CWTitleText.text = string.Empty;
            m_CWContent.text = LanguageManager.Instance.GetText("162");
            OpenCWYesNo();
            // Yes plays a rewarded ad, and YesSkip runs only when the ad callback reports true; on
            // false nothing further happens.
            m_YesCallback = () =>
            {
                AdManager.Instance.ShowRewardAd(delegate (bool isSucc)
                {
                    if (isSucc)
                    {
                        YesSkip.Invoke();
                        Debug.Log("跳过成功");
                    }
                });
            };
        }

        public void ShowAdNotReady()
        {
            m_CWTitleText.text = string.Empty;
            m_CWContent.SetText(TextID.VideoNotReady);
            OpenCWOk();
        }

        public void ShowAppraiseConfirm()
        {
        }
        public void BackToHome()
        {
            m_CWTitleText.text = string.Empty;
            m_CWContent.SetText(TextID.Homepage);
            OpenCWYesNo();
            // Both buttons call GamePause with PauseMask.Window and true; Yes first records the
            // failure and returns to the start screen.
            m_YesCallback = () =>
            {
                StartTalkingData.TalkingDataFailed();
                GameManager.Instance.BackToStart();
                GameDataManager.GamePause(PauseMask.Window, true);
            };
            m_CancelCallback = () =>
            {
                GameDataManager.GamePause(PauseMask.Window, true);
            };
        }

        public void ShowInterAdTip(Action YesCallBack)
        {
            // The layout call comes first because OpenCWOk resets the OK label and both callbacks,
            // which would otherwise overwrite the text and actions set below.
            OpenCWOk();
            m_CWContent.text = LanguageManager.Instance.GetText("188");
            m_CWOKText.text = LanguageManager.Instance.GetText("189");
            // Yes and Cancel do the same thing, so YesCallBack runs whichever way the tip is
            // dismissed; Close here runs after the button handler has already closed the window.
            m_YesCallback = () =>
            {
                if (YesCallBack != null)
                {
                    YesCallBack();
                }
                this.Close();
            };
            m_CancelCallback = () =>
            {
                if (YesCallBack != null)
                {
                    YesCallBack();
                }
                this.Close();
            };
        }

        public void PleaseLookTip()
        {
            m_CWContent.text = LanguageManager.Instance.GetText("195");
            OpenCWOk();
            m_YesCallback = delegate ()
            {   //查看提示弹框
                Close();
            };
        }

        public void MissionIsLock()
        {
            m_CWContent.text = LanguageManager.Instance.GetText("194");
            OpenCWOk();
            m_YesCallback = delegate ()
            {
                Close();
            };
        }

        /// <summary>
        /// 点击add按钮，弹出的收集界面！
        /// </summary>
        public void Btn_Collect()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            Close();
            WindowManager.Instance.OpenWindow<Window_Collect>(WindowName.Window_Collect);
        }
        public void StartStarNotEnough()
        {
            OpenCWOk();
            // Turned on after OpenCWOk, which hides it, so this dialog also offers the shortcut
            // that Btn_Collect handles.
            m_GoCollect.SetActive(true);

            m_CWContent.text = LanguageManager.Instance.GetText("94");
            m_CWOKText.text = LanguageManager.Instance.GetText("95");
            // Unlocks the next mission. With IsSkipAD it unlocks at once; otherwise a ready
            // rewarded ad must report success, and if no ad is ready a not-ready notice opens
            // instead. Mission is incremented before OpenUnlockMission and Btn_MissionSelect, so
            // the start window selects the new value: Mission 7 becomes 8, and 8 is selected.
            m_YesCallback = () =>
            {
                //解锁关卡
                if (GameDataManager.IsSkipAD)
                {
                    Close();
                    GameDataManager.Mission++;
                    WindowManager.Instance.GetWindow<Window_Start>(WindowName.Window_Start).OpenUnlockMission();
                    WindowManager.Instance.GetWindow<Window_Start>(WindowName.Window_Start).Btn_MissionSelect(GameDataManager.Mission);

                }
                else
                {
                    if (AdManager.Instance.IsRewardAdOk())
                    {
                        AdManager.Instance.ShowRewardAd((bool isSucceed) =>
                        {
                            if (isSucceed)
                            {
                                Close();
                                GameDataManager.Mission++;
                                WindowManager.Instance.GetWindow<Window_Start>(WindowName.Window_Start).OpenUnlockMission();
                                WindowManager.Instance.GetWindow<Window_Start>(WindowName.Window_Start).Btn_MissionSelect(GameDataManager.Mission);
                                // Reported only on the ad path, and with the already incremented
                                // mission number.
                                StartTalkingData.TalkingDataUnlockMission(GameDataManager.Mission);
                            }
                        });
                    }
                    else
                    {
                        WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ShowAdNotReady();
                    }
                }
            };
        }
        public void ResultStarNotEnough()
        {
            OpenCWYesNo();

            m_GoCollect.SetActive(true);
            m_CWContent.text = LanguageManager.Instance.GetText("94");
            m_CWYesText.text = LanguageManager.Instance.GetText("95");
            m_CWNoText.text = LanguageManager.Instance.GetText("133");
            // Same unlock rules as StartStarNotEnough, but only Mission is advanced; no
            // start-window calls are made.
            m_YesCallback = () =>
            {
                if (GameDataManager.IsSkipAD)
                {
                    Close();
                    //解锁关卡
                    GameDataManager.Mission++;
                }
                else
                {
                    if (AdManager.Instance.IsRewardAdOk())
                    {
                        AdManager.Instance.ShowRewardAd((bool isSucceed) =>
                        {
                            if (isSucceed)
                            {
                                Close();
                                //解锁关卡
                                GameDataManager.Mission++;
                                StartTalkingData.TalkingDataUnlockMission(GameDataManager.Mission);
                            }
                        });
                    }
                    else
                    {
                        WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ShowAdNotReady();
                    }
                }


            };
            // Cancel closes the result window and returns to the start screen.
            m_CancelCallback = () =>
            {
                WindowManager.Instance.GetWindow<Window_Result>(WindowName.Window_Result).Close();
                GameManager.Instance.BackToStart();
            };
        }
        public void PageNotEnough()
        {
            OpenCWOk();
            m_CWContent.text = LanguageManager.Instance.GetText("96");
            m_CWOKText.text = LanguageManager.Instance.GetText("189");
            m_YesCallback = delegate ()
            {
                Close();
            };
        }
        public void PageHave()
        {
            OpenCWOk();
            m_CWContent.text = LanguageManager.Instance.GetText("97");
            m_CWOKText.text = LanguageManager.Instance.GetText("189");
            m_YesCallback = delegate ()
            {
                Close();
            };
        }
        /// <summary>
        /// Product ID used both for the price shown in the text and for the purchase, so the
        /// displayed price and the bought product refer to the same item.
        /// </summary>
        int m_ID = 1;
        /// <summary>
        /// Set by ShowBuyAllTips. Inside BuyProduct's lambda, the parameter named iapItem is the
        /// purchase result and hides this field.
        /// </summary>
        IAPItem iapItem;
        public void ShowBuyAllTips()
        {
            iapItem = IAPManager.Instance.GetIAPItemByID(m_ID);
            // The [num] placeholder in text entry "164" is replaced with the price that
            // GetProdectPrice returns for m_ID.
            m_CWContent.text = LanguageManager.Instance.GetText("164").Replace("[num]", IAPManager.Instance.GetProdectPrice(m_ID).ToString());
            OpenCWYesNo();
            m_YesCallback = () =>
            {
                BuyProduct();
            };
        }

        public void BuyProduct()
        {
            // The purchase outcome arrives through this callback. BuyResult handles the UI, and
            // the charge request event is logged afterwards whether or not the purchase succeeded.
            IAPManager.Instance.BuyProduct(m_ID, (isSuss, iapItem) =>
            {
                BuyResult(m_ID, isSuss, iapItem);
                TDGAVirtualCurrency.OnChargeRequest("订单全部提示", "全部提示", 12d, "CNY", 99d, "GoogleOrIOS");
            });
        }

        void BuyResult(int ID, bool isSuss, IAPResult iapResult)
        {
            // Only success changes the UI: the already-bought tip is closed if it is active, then
            // this dialog closes. On failure nothing happens and the dialog stays open.
            if (isSuss)
            {
                Window_AlreadyBuyTip tmpAlreadyBuyTip = WindowManager.Instance.GetWindow<Window_AlreadyBuyTip>(WindowName.Window_AlreadyBuyTip);
                if (tmpAlreadyBuyTip != null && tmpAlreadyBuyTip.gameObject.activeInHierarchy)
                {
                    tmpAlreadyBuyTip.Close();
                }
                Close();
                TDGAVirtualCurrency.OnChargeSuccess("订单全部提示");
            }
        }

        public void ShowBuyAllTipsSucc()
        {
            m_CWContent.text = LanguageManager.Instance.GetText("165");
            OpenCWOk();
            m_YesCallback = () =>
            {
                Close();
            };
        }
    }
}
