/*
 * Checks startup services and the game's own timing. Startup covers the channel, ad and purchase
 * setup, the interstitial countdown, the no-network ad calls, reward-ad unlocking and the
 * all-hints purchase. Timing covers delays, infinite tweens and UI animation that must run while
 * the time scale is 0. Errors collects error and exception log messages for the duration of an
 * action, so a test can assert that startup or ad calls logged nothing. Tests start with
 * GameRun.StartNew or StartWith and move time forward with GameRun.Wait.
 */
using System;
using System.Collections.Generic;
using LorneRa;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // 启动时的渠道、广告、内购 (EVVANOR.Init), 以及游戏自己的时序: 延迟与补间回调、无限循环、暂停时的界面动画
    public class ServiceTests
    {
        static Window_Bag Bag => GameRun.Window<Window_Bag>(WindowName.Window_Bag);

        static bool On(GameObject go) => go.activeSelf;

        // 期间记下的错误日志 (游戏里的异常也是这样报出来的)
        static List<string> Errors(Action action)
        {
            List<string> errors = new List<string>();
            void log(string text, string stack, LogType type)
            {
                // Only Error and Exception entries are kept; warnings and plain logs are ignored.
                if (type == LogType.Error || type == LogType.Exception) errors.Add(text);
            }
            Application.logMessageReceived += log;
            try { action(); }
            finally { Application.logMessageReceived -= log; }
            return errors;
        }

        [Fact]
        public void Startup_ReadsChannelAndPurchaseConfig_WithoutError()
        {
            // The timestamp is taken before startup, so the saved install time must fall between
            // it and 10 above it.
            long before = Norvario.SDK.Tools.Timestamp();
            List<string> errors = Errors(() => { GameRun.StartNew(); GameRun.Wait(3.5f); });

            Assert.Empty(errors);
            Assert.Equal("Taptap", EVVANOR.ChannelName);
            Assert.True(IAPManager.Instance.m_Inited);
            Assert.True(EVVANOR.Instance.IsSdkInit);
            Assert.InRange(long.Parse(IAPManager.GetIAPSetttingData("InstallTime")), before, before + 10);
        }

        // 插页广告: 开局计时 (按游戏时间), 到时后停住等一次插页; 用掉这一次才重新计时
        [Fact]
        public void InterstitialWaitTimer_CountsDownThenGatesOneInterstitial()
        {
            GameRun.StartNew();
            AdManager ads = AdManager.Instance;
            // The starting countdown value; every later check is relative to it.
            float left = ads.interstitialAdWaitTime;

            GameRun.Wait(1f);
            Assert.Equal(left - 1f, ads.interstitialAdWaitTime, 2);
            ads.ShowInterstitialAd_WaitTime();      // 时间未到: 不算一次
            // While the game is paused, the countdown stops, so three waits of 1 s take off only 2
            // s.
            GameDataManager.GamePause(0);
            GameRun.Wait(1f);
            GameDataManager.GamePause(1);
            GameRun.Wait(1f);
            Assert.Equal(left - 2f, ads.interstitialAdWaitTime, 2);

            GameRun.Wait(3f);
            // Once it runs out, the countdown sits at waitTime and holds there instead of counting
            // down again.
            Assert.Equal(ads.waitTime, ads.interstitialAdWaitTime);
            GameRun.Wait(2f);
            Assert.Equal(ads.waitTime, ads.interstitialAdWaitTime);
            Assert.False(ads.IsInterAd_WaitTimeOk());   // 时间到了, 但没有就绪的广告网络

            // Using the due interstitial starts the countdown again, even when no network is
            // ready.
            ads.ShowInterstitialAd_WaitTime();
            GameRun.Wait(1f);
            Assert.Equal(ads.waitTime - 1f, ads.interstitialAdWaitTime, 2);
        }

        [Fact]
        public void BannerSquareAndOtherAds_NoNetworkReady_ShowAndHideQuietly()
        {
            GameRun.StartNew();
            AdManager ads = AdManager.Instance;
            List<string> errors = Errors(() =>
            {
                Assert.False(ads.IsBannerReady() || ads.IsCubeReady() || ads.IsInterAdOk()
                    || ads.IsFullScreenVideoAdReady() || ads.IsExpressFeedReady());
                ads.ShowBannerAd();
                ads.ShowCubeAd();
                ads.HideCubeAd();
                ads.HideBannerAd();
                ads.ShowInterstitialAd();
                ads.ShowFullScreenVideoAd();
                ads.ShowExpressFeedAd();
                ads.HideExpressFeedAd();
                ads.ShowRewardAd2();
            });
            Assert.Empty(errors);
        }

        // 激励广告 (这一版总是成功): 星星不够时看广告解锁下一关 (收集提示与提示解锁见 CollectStoreTests, HintTests)
        [Fact]
        public void RewardAd_UnlocksTheNextMissionFromTheStarsDialog()
        {
            // StartWith returns the start window; the save marks Mission14 as won with progress
            // 14, so mission 15 is still locked.
            Window_Start start = GameRun.StartWith("MissionSucc14", "1", "Mission", "14");
            start.Btn_MissionIsLock(15);
            Window_CW dialog = GameRun.Window<Window_CW>(WindowName.Window_CW);
            Assert.Equal(LanguageManager.Instance.GetText("94"), dialog.m_CWContent.text);

            dialog.Btn_CWYes();
            Assert.False(On(dialog.gameObject));
            // The reward succeeds at once, raising the progress to 15 and removing that mission's
            // lock mask.
            Assert.Equal(15, GameDataManager.Mission);
            Assert.False(On(start.m_MissionMask[15].gameObject));
        }

        // 买全部提示: 价格来自 IAPConfig (第 1 项, 12 元); 付款不会完成, 提示界面不关, 提示也不解锁
        [Fact]
        public void BuyAllTips_PriceFromIAPConfig_PurchaseStaysUnpaid()
        {
            GameRun.StartNew();
            GameRun.PlayMission<MissionBase>(MissionName.Mission3);
            Bag.Btn_Tip();
            Window_AlreadyBuyTip hints = GameRun.Window<Window_AlreadyBuyTip>(WindowName.Window_AlreadyBuyTip);

            IAPItem item = IAPManager.Instance.GetIAPItemByID(1);
            Assert.Equal("全部提示", item.CN_Describe);
            Assert.Equal(1, IAPManager.Instance.GetBuyNumByID(1));
            Assert.Equal("12", IAPManager.Instance.GetProdectPrice(1));
            Window_CW dialog = WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW);
            dialog.ShowBuyAllTips();
            // The dialog text is text 164 with "[num]" replaced by the configured price.
            Assert.Equal(LanguageManager.Instance.GetText("164").Replace("[num]", "12"), dialog.m_CWContent.text);
            Assert.True(On(dialog.m_CWYNGo));

            dialog.Btn_CWYes();
            GameRun.Wait(5f);
            // The success callback is still set because no payment result arrives, so the hints
            // window stays open and no hint is unlocked.
            Assert.NotNull(IAPManager.Instance.OnPaySuccess);   // 还在等付款结果
            Assert.True(On(hints.gameObject));
            Assert.Empty(TipManager.Instance.GetMissionAreadyBuyTips(3));
        }

        // 选中的关卡按钮无限 Yoyo 缩放, 一分钟后还在动
        [Fact]
        public void SelectedMission_KeepsPulsingAfterAMinute()
        {
            Window_Start start = GameRun.StartWith();
            start.Btn_MissionSelect(0);
            Transform button = start.m_Mission[0].rectTransform;

            // Just past a minute, the scale is mid-pulse and still growing: it gains more than
            // 0.02 in the next 0.2 s.
            GameRun.Wait(60.25f);
            float a = button.localScale.x;
            GameRun.Wait(0.2f);
            float b = button.localScale.x;
            Assert.InRange(a, 1.02f, 1.08f);
            Assert.True(b - a > 0.02f);
        }

        // 暂停中 (timeScale 0) 道具面板仍弹出: 它的补间 SetUpdate(true) 按真实时间走
        [Fact]
        public void PropPanel_PopsInWhileTheGameIsPaused()
        {
            // 场景里道具面板起初缩为 0 (占位预设没有这份布局, 按场景设好, 用后复原)
            Transform layout = Resources.Load<GameObject>("Window_Bag").GetComponent<Window_Bag>().m_PropPanel;
            // This changes the loaded prefab asset, so the finally block sets the scale back to
            // one for later tests.
            layout.localScale = Vector3.zero;
            try
            {
                GameRun.StartNew();
                GameRun.PlayMission<MissionBase>(MissionName.Mission2);
                Transform panel = Bag.m_PropPanel;
                Assert.Equal(0f, panel.localScale.x);

                Bag.PopAddItem("M1JianDao");
                Assert.Equal(0f, Time.timeScale);
                // Only 0.04 s has passed with the time scale at 0, yet the panel is partly grown,
                // which shows its tween runs on real time.
                GameRun.Wait(0.04f);
                Assert.InRange(panel.localScale.x, 0.2f, 0.9f);
                GameRun.Wait(0.3f);
                Assert.Equal(1f, panel.localScale.x, 3);

                Bag.ClosePropInfo();
                // Closing snaps the panel back to zero and resumes the game.
                Assert.Equal(0f, panel.localScale.x);
                Assert.Equal(1f, Time.timeScale);
            }
            finally
            {
                layout.localScale = Vector3.one;
            }
        }
    }
}
