using System;
using System.IO;
using LorneRa;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // 开始界面打开的其他界面: 收集图鉴、商店、更多游戏
    public class CollectStoreTests
    {
        [Fact]
        public void CollectAlbum_CountsPagesPopsAndLookTip()
        {
            // Saving Collect0 and Collect13 as "1" is expected to unlock exactly two of the 48
            // entries, so the counter reads 2 and the bar fill is 2/48, about 0.0417.
            Window_Start start = GameRun.StartWith("Collect0", "1", "Collect13", "1");
            start.Btn_Collect();
            Window_Collect album = GameRun.Window<Window_Collect>(WindowName.Window_Collect);
            Assert.True(StartTests.On(album));
            Assert.Equal("2", album.UnLockCollectCount.text);
            Assert.Equal("48", album.AllCollectCount.text);
            // The third argument compares to four decimal places, so small float error in the fill
            // amount does not fail the test.
            Assert.Equal(2f / 48f, album.m_ProgressBar.fillAmount, 4);

            // 未解锁的: 条件先藏着, 看 (这一版总是成功的) 激励广告后显示并记下
            album.Btn_LockClick(5);
            Assert.True(album.LockPop.activeSelf);
            Assert.Equal("Ach_5", album.LockText.text);
            Assert.True(StartTests.On(album.LockTipBtn));
            Assert.False(StartTests.On(album.UnlockConditions));
            album.LookTips();
            Assert.False(StartTests.On(album.LockTipBtn));
            Assert.True(StartTests.On(album.UnlockConditions));
            Assert.True(GameDataManager.GetSetttingData("LookTipCollect5"));
            // Each wait advances the clock so the time-driven steps of opening and closing the
            // pop-up can run; LockPop is only checked hidden after the second wait.
            GameRun.Wait(0.6f);
            album.Btn_LockPopClose();
            GameRun.Wait(0.6f);
            Assert.False(album.LockPop.activeSelf);

            // 已解锁的: 弹出并翻到它那一页, 记下已看过
            album.Btn_UnLockClick(13);
            Assert.True(album.UnLockPop.activeSelf);
            Assert.Equal("Ach_13", album.UnLockText.text);
            Assert.True(GameDataManager.GetSetttingData("IsClickCollect13"));
            GameRun.Wait(0.6f);
            // Expected positions step by 640: entry 13 is expected on the page at x = -640. One
            // right slide, given 1.1 s to finish, moves to -1280, the page whose number sprite is
            // PageSprites[2].
            Assert.Equal(-640f, album.HSlider.anchoredPosition.x, 1);

            album.Btn_SliderRight();
            GameRun.Wait(1.1f);
            Assert.Equal(-1280f, album.HSlider.anchoredPosition.x, 1);
            Assert.Same(album.PageSprites[2], album.PageNumber.sprite);
        }

        [Theory]
        [InlineData(5, false)]
        [InlineData(25, true)]     // 20 金币起: 看广告达到上限, 开始计时
        [InlineData(1000, true)]   // 1000 起显示无限金币
        public void Store_ShowsGoldAndAdCeiling(int gold, bool ceiling)
        {
            // Gold is seeded as a string setting; the cases 5, 25 and 1000 fall below the ad
            // ceiling, past it, and at the infinite-gold display.
            GameRun.StartWith("Gold", gold.ToString());
            Window_Store store = WindowManager.Instance.OpenWindow<Window_Store>(WindowName.Window_Store);
            // WaitPop is hidden first so the later activeSelf check reflects only what Btn_WatchAd
            // does.
            store.WaitPop.SetActive(false);

            // From 1000 gold the infinite-gold graphic replaces the number, so exactly one of the
            // two is enabled; for example, 1000 enables only m_InfiniteGold.
            Assert.Equal(gold >= 1000, store.m_InfiniteGold.enabled);
            Assert.Equal(gold < 1000, store.m_Gold.enabled);
            if (gold < 1000)
            {
                Assert.Equal(gold.ToString(), store.m_Gold.text);
            }
            // The AdCellTime PlayerPrefs key marks that the ceiling timer has started; it is
            // expected at 25 and 1000 but not at 5.
            Assert.Equal(ceiling, PlayerPrefs.HasKey("AdCellTime"));

            store.Btn_WatchAd();
            // With the ceiling reached, watching an ad opens WaitPop and shows the language text
            // "107".
            Assert.Equal(ceiling, store.WaitPop.activeSelf);
            if (ceiling)
            {
                Assert.Equal(LanguageManager.Instance.GetText("107"), store.m_AdCeiling.text);
            }
        }

        [Theory]
        [InlineData(GamePlatform.Ios, 0, "https://itunes.apple.com/app/id1450786954")]
        [InlineData(GamePlatform.Google, 0, "https://play.google.com/store/apps/details?id=com.norvario.getup.gg10")]
        [InlineData(GamePlatform.Appstore, 1, "https://www.taptap.com/app/157665")]
        [InlineData(GamePlatform.Taptap, 1, null)]
        public void MoreGames_LinksPerPlatform(GamePlatform platform, int startIcon, string url)
        {
            // The platform is set before the start window is created, since its MoreGameImage
            // sprite is checked right after start; startIcon is the expected index in
            // MoreGameSprites.
            GameDataManager.m_Platform = platform;
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            try
            {
                Window_Start start = GameRun.StartWith();
                Assert.Same(start.MoreGameSprites[startIcon], start.MoreGameImage.sprite);
                start.Btn_MoreGame();
                Window_MoreGame more = GameRun.Window<Window_MoreGame>(WindowName.Window_MoreGame);
                Assert.True(StartTests.On(more));
                // Only one platform case expects OtherGame4 to be visible.
                Assert.Equal(platform == GamePlatform.Appstore, StartTests.On(more.OtherGame4));

                // Output is captured only around the click, so the log holds just what
                // Btn_OtherGame(1) printed, which is expected to be "OpenURL: " followed by the
                // address.
                Console.SetOut(log);
                more.Btn_OtherGame(1);
            }
            finally
            {
                Console.SetOut(console);
                // Put back even when an assert fails, since later tests in this process read the
                // same static field.
                GameDataManager.m_Platform = GamePlatform.Taptap;
            }
            if (url == null)
            {
                // For the case with no address, the click must print no OpenURL line at all.
                Assert.DoesNotContain("OpenURL", log.ToString());
            }
            else
            {
                Assert.Contains("OpenURL: " + url, log.ToString());
            }
        }
    }
}
