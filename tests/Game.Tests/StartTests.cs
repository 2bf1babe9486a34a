/*
 * Drives the start window through GameRun, which boots the game from saved key and value strings
 * passed in alternating order and returns the Window_Start. Each test then calls the window's
 * button handlers and moves time forward with GameRun.Wait before checking UI state and
 * GameDataManager. The tests cover the first-run story and guide, two-tap mission selection,
 * paging, the unlock rule for locked missions, the shared sound switch, the language cycle, the
 * album guide and page gift, the hidden test buttons, reloading after a restart, and clearing
 * data. The persistence tests call GameRun.Start again and fetch the start window anew.
 */
using System.IO;
using System.Linq;
using LorneRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // 开始界面的各项功能, 及其依据的规则 (解锁星数、语言轮换、存档读回、清除数据)
    public class StartTests
    {
        /// <summary>
        /// Reads only the component's own active flag, so a child under a hidden parent still
        /// counts as on; it also serves as the predicate for Count and FindIndex.
        /// </summary>
        internal static bool On(Component c)
        {
            return c.gameObject.activeSelf;
        }

        /// <summary>
        /// May be null when the dialog was never opened, and the unlock test accepts null as no
        /// dialog shown.
        /// </summary>
        static Window_CW Dialog()
        {
            return GameRun.Window<Window_CW>(WindowName.Window_CW);
        }

        /// <summary>
        /// Asserts that exactly one title is active before returning its index, so a switch that
        /// leaves two titles on fails here instead of returning the first one.
        /// </summary>
        static int TitleShown(Window_Start start)
        {
            Assert.Equal(1, start.Title.Count(On));
            return System.Array.FindIndex(start.Title, On);
        }

        /// <summary>
        /// True only when every AudioSource on the sound manager is muted; with no sources at all,
        /// All also returns true.
        /// </summary>
        static bool Muted()
        {
            return SoundManager.Instance.GetComponents<AudioSource>().All(s => s.mute);
        }

        [Fact]
        public void Boot_FreshSave_OpensStartWindowWithOnlyTheFirstMissionOpen()
        {
            Window_Start start = GameRun.StartWith();

            Assert.True(start.gameObject.activeInHierarchy);
            // Expected title index from the saved language: 1 gives 0, 6 gives 2, and anything
            // else, such as 2, gives 1. This matches the title array in the language test.
            Assert.Equal(GameDataManager.Language == 1 ? 0 : GameDataManager.Language == 6 ? 2 : 1, TitleShown(start));
            Assert.Same(start.m_SoundSprites[0], start.m_Sound.sprite);
            Assert.Equal("0", start.m_HaveMissionStar.text);
            Assert.False(On(start.m_MissionMask[0]));
            Assert.False(start.m_Mission[1].GetComponent<Button>().enabled);
            Assert.Equal("15", start.m_MissionLockText[0].text);
            Assert.Equal("42", start.m_MissionLockText[14].text);
        }

        [Fact]
        public void BtnStart_FirstTime_PlaysStoryAndGuideOnce()
        {
            Window_Start start = GameRun.StartWith();
            start.m_MissionSelectGo.SetActive(false);   // 场景里剧情与选关一开始都是隐藏的
            start.m_MissionStoryGo.SetActive(false);

            // Set to 5 so the test can see the guide raise it to 100 and later put it back to 5
            // with overrideSorting off.
            Canvas own = start.m_Mission[0].GetComponent<Canvas>();
            own.sortingOrder = 5;

            start.Btn_Start();
            Assert.True(start.m_MissionStoryGo.activeSelf);
            Assert.False(start.m_MissionSelectGo.activeSelf);

            // Ten seconds covers the story playing out, the switch to mission select, and the
            // guide highlight appearing.
            GameRun.Wait(10f);
            Assert.Equal(100, own.sortingOrder);
            Assert.Equal(LanguageManager.Instance.GetText("155"), start.NewbieSubtitles[0].text);
            Assert.False(start.m_MissionStoryGo.activeSelf);
            Assert.True(start.m_MissionSelectGo.activeSelf);
            Assert.True(On(UIRoot.Instance.m_HighLight));

            start.Btn_MissionSelect(0);     // 引导指着的第一关, 再点一次就开始
            Assert.Equal(MissionName.Mission1, MissionManager.Instance.m_MissionNow.m_MissionName);
            Assert.True(GameDataManager.GetSetttingData("StartGuide"));
            // The first mission's canvas must get its own sorting back once the guided tap has
            // started the mission.
            Assert.True(own != null && own.sortingOrder == 5 && !own.overrideSorting);

            GameManager.Instance.BackToStart();
            // StartGuide is now saved, so this second Btn_Start skips the story and opens mission
            // select directly.
            start.Btn_Back();
            start.Btn_Start();
            Assert.False(start.m_MissionStoryGo.activeSelf);
            Assert.True(start.m_MissionSelectGo.activeSelf);
        }

        [Fact]
        public void MissionTappedOnce_IsHighlighted_TappedAgain_Starts()
        {
            Window_Start start = GameRun.StartWith("StartGuide", "1", "Mission", "2");
            start.Btn_Start();                  // 选中当前关 (第 3 关)

            // The first tap only enlarges mission index 1 over 0.3 s. Index 2 stays at scale 1
            // within three decimals, and no mission starts.
            start.Btn_MissionSelect(1);
            GameRun.Wait(0.3f);
            Assert.True(start.m_Mission[1].rectTransform.localScale.x > 1.02f);
            Assert.Equal(1f, start.m_Mission[2].rectTransform.localScale.x, 3);
            Assert.Null(MissionManager.Instance.m_MissionNow);

            // A second tap on the same index starts Mission2 and hides the start window within 0.1
            // s.
            start.Btn_MissionSelect(1);
            GameRun.Wait(0.1f);
            Assert.Equal(MissionName.Mission2, MissionManager.Instance.m_MissionNow.m_MissionName);
            Assert.False(On(start));
        }

        [Fact]
        public void Paging_SlidesOnePageAndShowsTheArrowsAndNumber()
        {
            Window_Start start = GameRun.StartWith();

            start.Btn_SliderRight();
            // This tap lands while the slide is running and is ignored, so after 1.1 s the slider
            // sits one page over at -640, not -1280.
            start.Btn_SliderRight();            // 滑动中再点无效
            GameRun.Wait(1.1f);
            Assert.Equal(-640f, start.HSlider.anchoredPosition.x, 1);
            Assert.Same(start.PageSprites[1], start.PageNumber.sprite);
            Assert.True(On(start.BtnLeft));

            start.Btn_SliderLeft();
            GameRun.Wait(1.1f);
            Assert.Equal(0f, start.HSlider.anchoredPosition.x, 1);
            Assert.Same(start.PageSprites[0], start.PageNumber.sprite);
            Assert.False(On(start.BtnLeft));
        }

        [Theory]
        [InlineData("0", 15, 50, "194")]    // 第 15 关没过: 未解锁
        [InlineData("1", 16, 50, "194")]    // 不是下一关: 未解锁
        [InlineData("1", 15, 0, "94")]      // 星星不够
        [InlineData("1", 15, 50, null)]     // 解锁
        public void LockedMission_AnswersWithDialogOrUnlocks(string passed15, int index, int stars, string dialog)
        {
            // The save has MissionSucc14 set to passed15 and Mission at 14. A tap unlocks only
            // when passed15 is "1", the index is 15 and the saved stars are enough. Here 50 is
            // enough and 0 is not.
            Window_Start start = GameRun.StartWith("MissionSucc14", passed15, "Mission", "14");
            // Saved after boot, so the unlock check must read the star count at tap time.
            GameDataManager.SaveCollectData("Collect_M0", stars.ToString());

            start.Btn_MissionIsLock(index);

            if (dialog == null)
            {
                Assert.True(Dialog() == null || !On(Dialog()));
                // A successful unlock raises the saved mission from 14 to 15 and opens index 15's
                // mask and button.
                Assert.Equal(15, GameDataManager.Mission);
                Assert.False(On(start.m_MissionMask[15]));
                Assert.True(start.m_Mission[15].GetComponent<Button>().enabled);
            }
            else
            {
                Assert.True(On(Dialog()));
                Assert.Equal(dialog, Dialog().m_CWContent.text);
                Assert.Equal(14, GameDataManager.Mission);
                // On refusal the mission stays at 14, and the tapped mission keeps its mask.
                Assert.True(On(start.m_MissionMask[index]));
            }
        }

        [Fact]
        public void Sound_ToggledInStartSettingAndBag_IsOneSavedSwitch()
        {
            Window_Start start = GameRun.StartWith();
            // The start screen, the setting window and the bag all flip one saved switch, so each
            // must show the state another left behind.
            start.Btn_SoundClick();
            Assert.Same(start.m_SoundSprites[1], start.m_Sound.sprite);
            Assert.True(Muted());

            Window_Setting setting = WindowManager.Instance.OpenWindow<Window_Setting>(WindowName.Window_Setting);
            Assert.Same(setting.m_SoundSprites[1], setting.m_Sound.sprite);
            setting.Btn_SoundClick();
            Assert.Same(setting.m_SoundSprites[0], setting.m_Sound.sprite);
            Assert.False(Muted());
            setting.Close();

            GameRun.PlayMission<MissionBase>(MissionName.Mission1);
            Window_Bag bag = GameRun.Window<Window_Bag>(WindowName.Window_Bag);
            Assert.Same(bag.m_SoundSprites[0], bag.m_Sounds.sprite);
            bag.Btn_Setting();
            // Opening the bag's settings pauses time, and closing them restores a scale of 1.
            Assert.Equal(0f, Time.timeScale);
            bag.Btn_Sound();
            Assert.Same(bag.m_SoundSprites[1], bag.m_Sounds.sprite);
            Assert.True(Muted());
            bag.Btn_CloseSetting();
            Assert.Equal(1f, Time.timeScale);

            GameManager.Instance.BackToStart();
            // The start window kept from boot reflects the mute set in the bag after returning.
            Assert.Same(start.m_SoundSprites[1], start.m_Sound.sprite);
        }

        // 规则: 语言 1 → 2 → 6 → 1, 标题与文本跟着换 (开始界面和设置界面)
        [Fact]
        public void Language_CyclesOneTwoSixOne()
        {
            Window_Start start = GameRun.StartWith("Language", "1");
            // Starting from language 1, the three clicks move through 2, 6, 1, and the title index
            // moves through 1, 2, 0.
            int[] cycle = { 2, 6, 1 };
            int[] title = { 1, 2, 0 };
            for (int i = 0; i < 3; i++)
            {
                start.Btn_LanguageClick();
                Assert.Equal(cycle[i], GameDataManager.Language);
                Assert.Equal(title[i], TitleShown(start));
                // The label reads 中 exactly when the language is 1.
                Assert.Equal(cycle[i] == 1, start.m_LanguageText.text == "中");
            }

            Window_Setting setting = WindowManager.Instance.OpenWindow<Window_Setting>(WindowName.Window_Setting);
            // The setting button continues the same saved cycle, 1 to 2, and two more clicks wrap
            // back to 1.
            setting.Btn_LanguageClick();
            Assert.Equal(2, GameDataManager.Language);
            Assert.NotEqual("中", setting.m_LanguageText.text);
            setting.Btn_LanguageClick();
            setting.Btn_LanguageClick();
            Assert.Equal(1, GameDataManager.Language);
            Assert.Equal("中", setting.m_LanguageText.text);
        }

        [Fact]
        public void PhotoAlbumGuide_AndPagePuzzleGift()
        {
            // Four passed missions are set up before the album is opened, and the gift marker
            // stays hidden at first.
            Window_Start start = GameRun.StartWith("MissionSucc0", "1", "MissionSucc1", "1", "MissionSucc2", "1", "MissionSucc3", "1");
            HighLight guide = UIRoot.Instance.m_HighLight;

            start.Btn_Photo();
            Assert.True(On(GameRun.Window<Window_PhotoAlbum>(WindowName.Window_PhotoAlbum)));
            Assert.False(On(start.GiftNew));
            Assert.True(On(guide));
            Assert.Equal(LanguageManager.Instance.GetText("162"), guide.m_GuideText.text);
            // Each tap on the highlight moves the guide on one text. After the second tap it
            // closes and PhotoAlbum guide is saved.
            guide.Btn_LightBtn();
            Assert.Equal(LanguageManager.Instance.GetText("163"), guide.m_GuideText.text);
            guide.Btn_LightBtn();
            Assert.False(On(guide));
            Assert.True(GameDataManager.GetSetttingData("PhotoGuide"));
            GameRun.Window<Window_PhotoAlbum>(WindowName.Window_PhotoAlbum).Btn_Close();

            // 选关第一页上的拼图: 前 5 关都过了才给碎片
            MissPagePuzzle page = start.m_MissPage[0].GetComponent<MissPagePuzzle>();
            GameRun.Wait(0.1f);
            // The page counter shows 4 passed missions, and a tap while short returns the "96"
            // dialog.
            Assert.Equal("4", page.m_Complete.text);
            page.Btn_PageAch();
            Assert.Equal("96", Dialog().m_CWContent.text);

            GameDataManager.SaveSetting("MissionSucc4", "1");
            // Once MissionSucc4 is saved, the same tap grants HaveDebris0, shows the gift marker
            // and shows a panel that closes by itself within 4 s.
            page.Btn_PageAch();
            Assert.True(GameDataManager.GetSetttingData("HaveDebris0"));
            Assert.True(On(start.GiftNew));
            Assert.True(start.GiftPanel.activeSelf);
            Assert.Same(start.GiftPhotoSprite[0], start.GiftPhoto.sprite);
            GameRun.Wait(4f);
            Assert.False(start.GiftPanel.activeSelf);

            // A further tap answers with a different dialog instead of granting the gift again.
            page.Btn_PageAch();
            Assert.Equal("97", Dialog().m_CWContent.text);
        }

        [Fact]
        public void HiddenTestButtons_ShowAfter101Taps_UnlockAllAndSkipAdsKept()
        {
            Window_Start start = GameRun.StartWith();
            GameObject[] hidden = { start.BtnAddAll, start.BtnUnLock, start.BtnCleanInfo };
            foreach (GameObject go in hidden) go.SetActive(false);     // 场景里是隐藏的

            // A hundred taps leave the three buttons hidden, and the 101st reveals them.
            for (int i = 0; i < 100; i++) start.Btn_Test();
            Assert.All(hidden, go => Assert.False(go.activeSelf));
            start.Btn_Test();
            Assert.All(hidden, go => Assert.True(go.activeSelf));

            start.Btn_Add();
            start.Btn_UnLockMission();
            // Unlocking clears every mission mask at once.
            Assert.All(start.m_MissionMask, m => Assert.False(On(m)));

            // After a restart, the skip-ad flag, mission 29 and the open masks are all read back
            // from the save.
            GameRun.Start();                    // 测试开关存在本机存档里
            start = GameRun.Window<Window_Start>(WindowName.Window_Start);
            Assert.True(GameDataManager.IsSkipAD);
            Assert.Equal(29, GameDataManager.Mission);
            Assert.All(start.m_MissionMask, m => Assert.False(On(m)));
        }

        // 规则: 设置、进度、星星存档, 重启后读回
        [Fact]
        public void Restart_KeepsProgressAndSettings()
        {
            Window_Start start = GameRun.StartWith("MissionSucc14", "1", "Mission", "14", "Language", "2");
            GameDataManager.SaveCollectData("Collect_M0", "20");
            start.Btn_SoundClick();
            // Language goes from 2 to 6, and index 15 unlocks with 20 saved stars, so the reload
            // can check each value.
            start.Btn_LanguageClick();
            start.Btn_MissionIsLock(15);

            GameRun.Start();
            start = GameRun.Window<Window_Start>(WindowName.Window_Start);
            Assert.Equal(15, GameDataManager.Mission);
            Assert.False(On(start.m_MissionMask[15]));
            Assert.Equal("20", start.m_HaveMissionStar.text);
            Assert.Same(start.m_SoundSprites[1], start.m_Sound.sprite);
            Assert.True(Muted());
            Assert.Equal(6, GameDataManager.Language);
            // Language 6 maps to title index 2.
            Assert.Equal(2, TitleShown(start));
        }

        // 规则: 清除数据删掉存档文件和 PlayerPrefs, 重启后从头开始
        [Fact]
        public void ClearData_DeletesSavesAndRestartsFromScratch()
        {
            Window_Start start = GameRun.StartWith("StartGuide", "1");
            string dir = Application.persistentDataPath;
            start.Btn_UnLockMission();
            GameDataManager.SaveCollectData("Collect_M1", "2");
            // Stands in as an unrelated PlayerPrefs key, to show that clearing removes keys beyond
            // the game's own save files.
            PlayerPrefs.SetString("AdCellTime", "1");

            // Btn_LockMission deletes the Setting and Collect files under persistentDataPath and
            // this PlayerPrefs key.
            start.Btn_LockMission();
            Assert.False(File.Exists(Path.Combine(dir, "Setting")));
            Assert.False(File.Exists(Path.Combine(dir, "Collect")));
            Assert.False(PlayerPrefs.HasKey("AdCellTime"));

            GameRun.Start();
            start = GameRun.Window<Window_Start>(WindowName.Window_Start);
            // After a restart everything starts fresh: mission 0, the start guide not yet seen,
            // mission 1 masked and zero stars.
            Assert.Equal(0, GameDataManager.Mission);
            Assert.False(GameDataManager.GetSetttingData("StartGuide"));
            Assert.True(On(start.m_MissionMask[1]));
            Assert.Equal("0", start.m_HaveMissionStar.text);
        }
    }
}
