/*
 * Drives the hint window opened from the bag's hint button, on fresh saves. Opening it pauses the
 * mission, and which of its three panels shows depends on unlocked hints and met conditions. The
 * yes button unlocks a mission's hints, next and previous page through them, and unlocked hints
 * survive a restart of the same save. Play gives each test a new save and mission; Panel and
 * AssertShows read the window's state and compare it with TipManager's table.
 */
using System.Linq;
using LorneRa;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // 提示: 背包的提示按钮打开 Window_AlreadyBuyTip, 提示表与已解锁的提示 (TipManager, 存档 "GameTips")
    public class HintTests
    {
        /// <summary>
        /// Looked up on every use, so it follows the bag window of the latest start.
        /// </summary>
        static Window_Bag Bag => GameRun.Window<Window_Bag>(WindowName.Window_Bag);

        /// <summary>
        /// Each call makes a new save, so hints unlocked by an earlier test or an earlier Play are
        /// gone.
        /// </summary>
        static MissionBase Play(MissionName mission)
        {
            GameRun.StartNew();
            return GameRun.PlayMission<MissionBase>(mission);
        }

        static Window_AlreadyBuyTip OpenHints()
        {
            Bag.Btn_Tip();
            return GameRun.Window<Window_AlreadyBuyTip>(WindowName.Window_AlreadyBuyTip);
        }

        // 显示着的面板: 提示页 / 第一次 (看广告解锁) / 没有提示
        static string Panel(Window_AlreadyBuyTip hints)
        {
            // Names of active panels are joined by commas, so the result is empty when none shows
            // and lists both names if two show; the tests expect exactly one name.
            return string.Join(",", new[] { "TipsPanel", "FirstBuyPanel", "NoBuyPanel" }
                .Where(p => hints.transform.Find(p).gameObject.activeSelf));
        }

        static void AssertShows(Window_AlreadyBuyTip hints, string tipId, int page)
        {
            // Expected title and picture come from TipManager's table, not from literals; the
            // title is the language text for tip.TipLanguage.
            TipsInfo tip = TipManager.Instance.GetTipInfoByID(tipId);
            Assert.Equal(LanguageManager.Instance.GetText(tip.TipLanguage), hints.m_titleText.text);
            Assert.Equal(tip.PicName, hints.m_TipImage.sprite.name);
            // page is zero-based, so the first hint uses PageSprites[0].
            Assert.Same(hints.PageSprites[page], hints.SecondPageNumber.sprite);
        }

        /// <summary>
        /// Only the object's own active flag is checked, not whether its parents are active.
        /// </summary>
        static bool On(Component c) => c.gameObject.activeSelf;
        static bool On(GameObject go) => go.activeSelf;

        [Fact]
        public void HintButton_OpensHintWindowOverThePausedMission()
        {
            NewMission3 mission = (NewMission3)Play(MissionName.Mission3);
            mission.Btn_RepairRobot();          // 机器人 2 秒后修好

            Window_AlreadyBuyTip hints = OpenHints();
            Assert.True(On(hints));
            // Opening the window stops time; waiting 3 s, past the 2 s repair, must still leave
            // M3RobotMove undone.
            Assert.Equal(0f, Time.timeScale);
            GameRun.Wait(3f);
            Assert.False(mission.IsDo("M3RobotMove"));
        }

        [Fact]
        public void ClosingHintWindow_ResumesTheMission()
        {
            NewMission3 mission = (NewMission3)Play(MissionName.Mission3);
            mission.Btn_RepairRobot();
            Window_AlreadyBuyTip hints = OpenHints();
            GameRun.Wait(1f);

            // Closing restores timeScale 1; 2.1 s afterwards, beyond the 2 s repair, the robot is
            // expected to have moved.
            hints.OnClickNoButton();
            Assert.False(On(hints));
            Assert.Equal(1f, Time.timeScale);
            GameRun.Wait(2.1f);
            Assert.True(mission.IsDo("M3RobotMove"));
        }

        // 规则: 没解锁提示时, 本关还有条件未达成的提示 → 第一次面板; 条件都达成或本关没有提示 → 没有提示面板
        [Theory]
        [InlineData(MissionName.Mission3, false, "FirstBuyPanel")]
        [InlineData(MissionName.Mission3, true, "NoBuyPanel")]
        [InlineData(MissionName.Mission2, false, "NoBuyPanel")]
        public void NoHintUnlocked_ShowsFirstLookPanel_OrNoHintPanel(MissionName name, bool robotRepaired, string panel)
        {
            MissionBase mission = Play(name);
            // Only the Mission3 cases set robotRepaired, since the cast to NewMission3 fails for
            // other missions.
            if (robotRepaired)
            {
                ((NewMission3)mission).Btn_RepairRobot();
                GameRun.Wait(2.1f);
            }

            Window_AlreadyBuyTip hints = OpenHints();
            Assert.Equal(panel, Panel(hints));
            // Opening the window alone unlocks nothing. The id passed is the enum value plus one,
            // just as 10 is passed for Mission10 in another test.
            Assert.Empty(TipManager.Instance.GetMissionAreadyBuyTips((int)name + 1));
        }

        // 第一次面板点"是": 看广告 (这一版总是成功) 或免广告, 解锁本关全部提示; 再点看图文也一样
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FirstLookYes_UnlocksAllHintsOfTheMission_ThenSecondLook(bool skipAd)
        {
            Play(MissionName.Mission10);
            // Set after Play because Play starts a new save; both values are expected to unlock
            // the same hints.
            GameDataManager.IsSkipAD = skipAd;
            Window_AlreadyBuyTip hints = OpenHints();

            hints.OnClickYesButton();
            Assert.Equal("TipsPanel", Panel(hints));
            // Both Mission10 hints unlock at once, and the window opens on the first one, at page
            // index 0.
            Assert.Equal(new[] { "M10_1", "M10_2" }, TipManager.Instance.GetMissionAreadyBuyTips(10));
            AssertShows(hints, "M10_1", 0);
            // The total-count sprite is PageSprites[1] for two hints, since the sprites are
            // indexed from zero.
            Assert.Same(hints.PageSprites[1], hints.SecondCountPageNumber.sprite);
            Assert.True(On(hints.FirstLook));
            Assert.False(On(hints.SecondLook));

            hints.SecondWatchAd();
            Assert.False(On(hints.FirstLook));
            Assert.True(On(hints.SecondLook));
            // Watching the second time is expected to save the setting SaveTipData10.
            Assert.True(GameDataManager.GetSetttingData("SaveTipData10"));
        }

        // 第一关的提示免费: 第一次面板点"是"直接解锁
        [Fact]
        public void FirstMission_YesUnlocksItsHintFree()
        {
            Play(MissionName.Mission1);
            Window_AlreadyBuyTip hints = OpenHints();
            // Mission1 also starts on the first-look panel; only what the yes button costs
            // differs.
            Assert.Equal("FirstBuyPanel", Panel(hints));

            hints.OnClickYesButton();
            Assert.Equal("TipsPanel", Panel(hints));
            AssertShows(hints, "M1_1", 0);
        }

        [Fact]
        public void UnlockedHints_PageWithNextAndPrevious()
        {
            Play(MissionName.Mission12);
            Window_AlreadyBuyTip hints = OpenHints();
            hints.OnClickYesButton();
            string[] ids = { "M12_1", "M12_2", "M12_3", "M12_4", "M12_5" };

            // Forward through five pages: Previous shows from the second page on, and Next hides
            // on the last, index 4.
            for (int i = 0; i < ids.Length; i++)
            {
                if (i > 0) hints.OnBtnNextTouch();
                AssertShows(hints, ids[i], i);
                Assert.Equal(i > 0, On(hints.m_BtnPreImage));
                Assert.Equal(i < 4, On(hints.m_BtnNextImage));
            }
            // Back from index 3 to 0: Next stays shown because the last page is behind, and
            // Previous hides on the first.
            for (int i = 3; i >= 0; i--)
            {
                hints.OnBtnPreTouch();
                AssertShows(hints, ids[i], i);
                Assert.Equal(i > 0, On(hints.m_BtnPreImage));
                Assert.True(On(hints.m_BtnNextImage));
            }
        }

        // 只有一条已解锁的提示且已达成: 上一页按钮显示着, 点它停在第一页
        [Fact]
        public void OnlyHintDone_PreviousStaysOnTheFirstPage()
        {
            NewMission3 mission = (NewMission3)Play(MissionName.Mission3);
            OpenHints().OnClickYesButton();
            // The window is closed before the repair, so the next open reads the hint with its
            // condition now met.
            GameRun.Window<Window_AlreadyBuyTip>(WindowName.Window_AlreadyBuyTip).Btn_CloseWindow();
            mission.Btn_RepairRobot();
            GameRun.Wait(2.1f);

            Window_AlreadyBuyTip hints = OpenHints();
            Assert.True(On(hints.m_BtnPreImage));
            // With a single hint, both buttons keep the window on M3_1 at index 0.
            hints.OnBtnPreTouch();
            AssertShows(hints, "M3_1", 0);
            hints.OnBtnNextTouch();
            AssertShows(hints, "M3_1", 0);
        }

        // 规则: 条件已达成的提示算作完成, 提示页从第一条未完成的开始
        [Fact]
        public void AchievedHint_IsPassedOver_WindowOpensAtTheFirstNotDone()
        {
            NewMission10 mission = (NewMission10)Play(MissionName.Mission10);
            Bag.GetItem("M10FangFengFu", false).Btn_Select();
            mission.Btn_Man();                  // 穿上防蜂服: 第一条提示 (M10_1) 的条件
            Window_AlreadyBuyTip hints = OpenHints();
            // Still the first-look panel, because the condition of M10_2 is not yet met.
            Assert.Equal("FirstBuyPanel", Panel(hints));

            hints.OnClickYesButton();
            // Opens at M10_2, index 1, since M10_1 is done; Next hides because this is the last
            // hint, and Previous goes back to M10_1.
            AssertShows(hints, "M10_2", 1);
            Assert.True(On(hints.m_BtnPreImage));
            Assert.False(On(hints.m_BtnNextImage));
            hints.OnBtnPreTouch();
            AssertShows(hints, "M10_1", 0);
        }

        // 规则: 解锁的提示存为 "GameTips", 重启后读回 (新存档里没有)
        [Fact]
        public void UnlockedHints_KeptAcrossRestart()
        {
            Play(MissionName.Mission3);
            Window_AlreadyBuyTip hints = OpenHints();
            hints.OnClickYesButton();
            hints.SecondWatchAd();
            hints.Btn_CloseWindow();

            // Start keeps the same save folder, so the saved GameTips are read back.
            GameRun.Start();
            GameRun.PlayMission<MissionBase>(MissionName.Mission3);
            hints = OpenHints();
            Assert.Equal("TipsPanel", Panel(hints));
            AssertShows(hints, "M3_1", 0);
            Assert.True(On(hints.SecondLook));

            // Play makes a new save in which nothing is unlocked, so the first-look panel returns.
            Play(MissionName.Mission3);
            Assert.Equal("FirstBuyPanel", Panel(OpenHints()));
        }
    }
}
