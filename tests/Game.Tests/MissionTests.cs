/*
 * Runs whole missions through their public button handlers and checks the outcomes: mission start,
 * pickups, the bag, winning, failure endings, the countdown, result and settings buttons, pop-ups
 * and keypad locks, and scene operation components. The shared helpers read live state through
 * GameRun, MissionManager and GameDataManager, so each test first calls GameRun.StartNew,
 * StartWith or Start and then drives the game with GameRun.Wait. PickUp, FailMission2 and
 * WinMission2 replay fixed move sequences that several tests rely on, and InScene needs a running
 * mission because it parents new objects under it. CaptureConsole lets a test search the console
 * output for OpenURL lines or "[Error]" lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LorneRa;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    // 关卡: 开始, 拾取, 背包, 过关, 失败结局, 计时, 结算界面的按钮, 弹窗与密码锁, 操作组件
    public class MissionTests
    {
        static Window_Bag Bag => GameRun.Window<Window_Bag>(WindowName.Window_Bag);
        static Window_Result Result => GameRun.Window<Window_Result>(WindowName.Window_Result);
        /// <summary>
        /// Null until a mission has been started, and null again after returning to the start
        /// window.
        /// </summary>
        static MissionBase Now => MissionManager.Instance.m_MissionNow;

        /// <summary>
        /// A window counts as open only when it exists and its own GameObject is active, whatever
        /// its parents' state.
        /// </summary>
        static bool IsOpen(WindowBase window) => window != null && window.gameObject.activeSelf;

        /// <summary>
        /// FindObjectsOfType skips inactive objects, so a slot that is hidden or not yet in the bag
        /// gives null rather than a match. Slots without info are skipped, so empty slots are never
        /// matched.
        /// </summary>
        static BagItem BagItemOf(string item) =>
            Object.FindObjectsOfType<BagItem>().FirstOrDefault(b => b.m_Info != null && b.m_Info.m_ItemName == item);

        // 像场景里的拾取那样: 道具弹窗, 点关闭后进背包
        static BagItem PickUp(string item)
        {
            // PopAddItem only shows the prop panel and pauses the game; the item is not in the bag
            // until the panel is closed and a moment passes.
            Bag.PopAddItem(item);
            Bag.ClosePropInfo();
            // One second lets the item reach its slot, so BagItemOf can find it on the next line.
            GameRun.Wait(1f);
            return BagItemOf(item);
        }

        static NewMission2 FailMission2()
        {
            NewMission2 mission = GameRun.PlayMission<NewMission2>(MissionName.Mission2);
            mission.Btn_Case();
            mission.Btn_Case();     //第二次点机箱: 失败结局 "男主关机箱"
            // 1.6 s is just past the point where the failure result opens; at 1.4 s it is still
            // closed.
            GameRun.Wait(1.6f);
            return mission;
        }

        static void WinMission2()
        {
            NewMission2 mission = GameRun.PlayMission<NewMission2>(MissionName.Mission2);
            // Selecting the scissors and then clicking the network line is the winning move used
            // by the progress tests.
            PickUp("M1JianDao").Btn_Select();
            mission.Btn_NetLine();
        }

        static void AssertResult(bool success)
        {
            Assert.True(IsOpen(Result));
            // Slot 0 of m_ResultGos is the success panel and slot 1 the failure panel; exactly one
            // of them must be active.
            Assert.Equal(success, Result.m_ResultGos[0].activeSelf);
            Assert.Equal(!success, Result.m_ResultGos[1].activeSelf);
        }

        // 场景里挂在关卡下的物体 (弹窗平时隐藏着)
        static T InScene<T>(string prefab, bool active = false) where T : Component
        {
            // The prefab is loaded from Resources and parented under the current mission, so Now
            // must not be null when this is called.
            GameObject go = Object.Instantiate(Resources.Load<GameObject>(prefab), Now.transform);
            // Defaults to hidden because pop-ups stay hidden until their open button runs;
            // components that react to clicks or to being enabled pass true or enable themselves.
            go.SetActive(active);
            return go.GetComponent<T>();
        }

        static string CaptureConsole(Action action)
        {
            TextWriter old = Console.Out;
            StringWriter output = new StringWriter();
            // Console.Out is swapped for the call, and the finally block puts it back even when an
            // assertion inside the action throws, so later tests write to the real console again.
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(old); }
            return output.ToString();
        }

        [Fact]
        public void StartWindow_StartsTheMission()
        {
            GameRun.StartNew();
            Window_Start start = GameRun.Window<Window_Start>(WindowName.Window_Start);

            start.Btn_MissionSelect(1);
            Assert.Null(Now);               //第一次点只选中
            start.Btn_MissionSelect(1);
            GameRun.Wait(0.1f);

            Assert.IsType<NewMission2>(Now);
            // The mission is the first child of the UI root, and under Unity's sibling drawing
            // order that puts it behind every window.
            Assert.Same(UIRoot.Instance.transform, Now.transform.parent);
            Assert.Equal(0, Now.transform.GetSiblingIndex());
            Assert.False(start.gameObject.activeSelf);
            Assert.True(IsOpen(Bag));
        }

        [Fact]
        public void PickUp_ShowsThePropThenPutsItInTheBag()
        {
            GameRun.StartNew();
            GameRun.PlayMission<NewMission2>(MissionName.Mission2);

            Bag.PopAddItem("M1JianDao");
            Assert.True(Bag.m_PropCloseMask.enabled);
            // The game stays paused while the prop panel is shown.
            Assert.Equal(0f, Time.timeScale);
            Assert.False(Bag.ConatinsItem("M1JianDao"));

            Bag.ClosePropInfo();
            GameRun.Wait(1f);
            Assert.False(Bag.m_PropCloseMask.enabled);
            Assert.Equal(1f, Time.timeScale);
            BagItem item = BagItemOf("M1JianDao");
            // Both the icon and the click trigger must be enabled, or the slot would show but not
            // respond.
            Assert.True(item.m_Icon.enabled && item.m_Trigger.enabled);
        }

        [Fact]
        public void BagItem_SelectUnselectAndUseOnHotspot()
        {
            GameRun.StartNew();
            NewMission23 mission = GameRun.PlayMission<NewMission23>(MissionName.Mission23);
            BagItem plug = PickUp("M23ChaTou");

            plug.Btn_Select();
            Assert.True(Bag.IsSelect("M23ChaTou"));
            // A selected slot's icon is scaled to 1.2, and a second Btn_Select on the same slot
            // unselects it and scales it back to 1.
            Assert.Equal(1.2f, plug.m_IconTrans.localScale.x);
            plug.Btn_Select();
            Assert.False(Bag.IsSelect());
            Assert.Equal(1f, plug.m_IconTrans.localScale.x);

            mission.Btn_Printer();          //没选物品: 无事发生
            Assert.True(Bag.ConatinsItem("M23ChaTou"));
            // Printer[1] stays visible until the plug is used on the printer; it is hidden
            // afterwards.
            Assert.True(mission.Printer[1].gameObject.activeSelf);

            plug.Btn_Select();
            mission.Btn_Printer();
            Assert.False(Bag.ConatinsItem("M23ChaTou"));
            Assert.False(Bag.IsSelect());
            Assert.False(mission.Printer[1].gameObject.activeSelf);
            Assert.True(mission.IsDo("SetM23ChaTou"));
        }

        // 场景里的拆分/组合表: 拆开的物品只回池一次, 组合后留下的物品不再算选中
        [Fact]
        public void BagSplitAndCombine_EachNewItemHasItsOwnSlot()
        {
            GameRun.StartNew();
            GameRun.PlayMission<NewMission2>(MissionName.Mission2);
            // Splitting Box gives A and B, each in a slot of its own.
            Bag.m_SplitInfos = new[] { new CSInfo { m_Part1Name = "Box", m_CombiName = new[] { "A", "B" } } };
            // With m_Destroy1 false, combining A with B keeps A, consumes B and adds C.
            Bag.m_CombiInfos = new[] { new CSInfo { m_Part1Name = "A", m_Part2Name = "B", m_CombiName = new[] { "C" }, m_Destroy1 = false } };
            BagItem box = Bag.GetItem(new ItemInfo { m_ItemName = "Box", m_ItemType = ItemType.Split }, false);

            box.Btn_Select();
            // Clicking the big icon while a Split item is selected splits it.
            Bag.Btn_BigIconClick();
            Assert.False(Bag.ConatinsItem("Box"));
            Assert.True(Bag.ConatinsItem("A") && Bag.ConatinsItem("B"));
            Assert.NotSame(BagItemOf("A"), BagItemOf("B"));

            // B is turned into a Combi item so that selecting A and then B triggers the
            // combination.
            BagItemOf("B").m_Info.m_ItemType = ItemType.Combi;
            BagItemOf("A").Btn_Select();
            BagItemOf("B").Btn_Select();
            Assert.True(Bag.ConatinsItem("A") && Bag.ConatinsItem("C"));
            Assert.False(Bag.ConatinsItem("B"));
            Assert.False(Bag.IsSelect());
            // A stays in the bag, but its icon scale of 1 shows it is no longer selected.
            Assert.Equal(1f, BagItemOf("A").m_IconTrans.localScale.x);
        }

        [Fact]
        public void RightMove_WinsAfterTheDelay_SavesAndNextStartsTheFollowingMission()
        {
            GameRun.StartNew();
            WinMission2();
            // After 2.5 s the result is still closed; by 3.0 s it has opened.
            GameRun.Wait(2.5f);
            Assert.False(IsOpen(Result));   //过关动画 2.8 秒
            GameRun.Wait(0.5f);
            AssertResult(true);

            Result.Btn_Next();
            Assert.IsType<NewMission3>(Now);
            Assert.False(IsOpen(Result));
            Assert.True(IsOpen(Bag));

            // Start, unlike StartNew, restarts the game and keeps the saved data, so the checks
            // below read what was saved.
            GameRun.Start();                //存档在重启后还在
            Assert.True(GameDataManager.GetSetttingData("MissionSucc1"));
            // Winning Mission2 from a fresh save sets the saved progress to 2.
            Assert.Equal(2, GameDataManager.Mission);
        }

        [Fact]
        public void WrongMove_EndsInThatFailure_StarAndAlbumPieceRecorded()
        {
            GameRun.StartNew();
            NewMission2 mission = GameRun.PlayMission<NewMission2>(MissionName.Mission2);
            mission.Btn_Case();
            mission.Btn_Case();
            GameRun.Wait(1.4f);
            Assert.False(IsOpen(Result));
            GameRun.Wait(0.2f);

            AssertResult(false);
            Assert.False(GameDataManager.GetSetttingData("MissionSucc1"));
            // Collect_M1 counts the failure endings found in this mission, stored as a string with
            // "0" as the fallback; the first ending makes it "1".
            Assert.Equal("1", GameDataManager.GetCollectData("Collect_M1", "0"));
            // One star is earned per failure ending; compare the timeout below, which gives none.
            Assert.Equal(1, GameDataManager.HaveMissionStar);
            Assert.True(Result.m_FailAnim.activeSelf);
            Assert.True(Result.NewImage.enabled);
            Assert.True(GameDataManager.GetSetttingData("Collect0"));
        }

        [Fact]
        public void TimerRunningOut_FailsTheMission()
        {
            GameRun.StartNew();
            GameRun.PlayMission<NewMission2>(MissionName.Mission2);
            // 39.5 s is still inside the time limit, so no result has opened yet.
            GameRun.Wait(39.5f);
            Assert.False(IsOpen(Result));
            GameRun.Wait(1.6f);             //40 秒到, 再 1 秒弹出
            AssertResult(false);
            // Running out of time is not a failure ending and earns no star.
            Assert.Equal(0, GameDataManager.HaveMissionStar);
        }

        [Fact]
        public void Restart_FromResultAndFromSettings_StartsTheMissionAfresh()
        {
            GameRun.StartNew();
            NewMission2 failed = FailMission2();
            // An item is added after failing so the restart can be shown to empty the bag.
            PickUp("M23ChaTou");

            Result.Btn_Restart();
            GameRun.Wait(0.1f);
            Assert.False(IsOpen(Result));
            // Restarting creates a new mission object instead of resetting the old one.
            Assert.NotSame(failed, Now);
            Assert.IsType<NewMission2>(Now);
            Assert.False(Bag.ConatinsItem("M23ChaTou"));
            Assert.Equal(1f, Time.timeScale);

            // 30 s here plus 30 s after the restart is 60 s, beyond the 40 s limit, so a closed
            // result at the end shows the countdown began again.
            GameRun.Wait(30f);
            MissionBase before = Now;
            Bag.Btn_Setting();
            // Opening settings pauses the game, and the restart must set the time scale back to 1.
            Assert.Equal(0f, Time.timeScale);
            Bag.Btn_Restart();
            GameRun.Wait(0.1f);
            Assert.NotSame(before, Now);
            Assert.False(Bag.SettingBG.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            GameRun.Wait(30f);              //计时重新开始
            Assert.False(IsOpen(Result));
        }

        [Fact]
        public void BackToHome_AsksFirst_YesGoesToStart()
        {
            GameRun.StartNew();
            MissionBase mission = GameRun.PlayMission<NewMission2>(MissionName.Mission2);
            Window_CW cw;

            Bag.Btn_Setting();
            Bag.Btn_Home();
            // The confirm window is fetched once and reused, because the second Btn_Home opens the
            // same window.
            cw = GameRun.Window<Window_CW>(WindowName.Window_CW);
            Assert.True(IsOpen(cw));
            cw.Btn_CWCancel();
            Assert.False(IsOpen(cw));
            Assert.Same(mission, Now);
            Assert.Equal(1f, Time.timeScale);

            Bag.Btn_Setting();
            Bag.Btn_Home();
            cw.Btn_CWYes();
            GameRun.Wait(0.1f);
            Assert.Null(Now);
            // Unity's overloaded == treats a destroyed object as null, which Assert.Null would not
            // see, since it compares the plain reference.
            Assert.True(mission == null);   //关卡物体已销毁
            Assert.False(IsOpen(Bag));
            Assert.True(IsOpen(GameRun.Window<Window_Start>(WindowName.Window_Start)));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void ResultWindow_OtherButtons()
        {
            GameRun.StartNew();
            FailMission2();
            // The three link buttons write their OpenURL lines to the console; only the first and
            // third URLs are checked.
            string output = CaptureConsole(() =>
            {
                Result.Btn_Like();
                Result.Btn_Taptap();
                Result.Btn_Weibo();
            });
            Assert.Contains("OpenURL: " + AppConst.LikeUrl, output);
            Assert.Contains("OpenURL: " + AppConst.WeiBoUrl, output);

            Result.Btn_MoreGame();
            Assert.True(IsOpen(GameRun.Window<Window_MoreGame>(WindowName.Window_MoreGame)));
            Result.Btn_Collect();
            Assert.True(IsOpen(GameRun.Window<Window_Collect>(WindowName.Window_Collect)));
            // Opening the collection clears the new-image marker that the failure turned on.
            Assert.False(Result.NewImage.enabled);

            Result.Btn_Other();
            GameRun.Wait(0.1f);
            Assert.False(IsOpen(Result));
            Assert.Null(Now);
            Assert.True(IsOpen(GameRun.Window<Window_Start>(WindowName.Window_Start)));
        }

        [Fact]
        public void Pops_OpenAndClose_KeypadLocksTakeTheirCodes()
        {
            GameRun.StartNew();
            NewMission23 m23 = GameRun.PlayMission<NewMission23>(MissionName.Mission23);
            M23PopComputer computer = InScene<M23PopComputer>("M23PopComputer");
            // The mission keeps a reference to its computer pop-up, so the created instance is
            // assigned to it by hand.
            m23.Computer = computer;
            m23.Btn_Computer();             //打印机未插电: 打不开
            Assert.False(computer.gameObject.activeSelf);
            PickUp("M23ChaTou").Btn_Select();
            m23.Btn_Printer();
            m23.Btn_Computer();
            Assert.True(computer.gameObject.activeSelf);
            computer.Btn_OpenShop();
            // While the shop panel animates, the loading background blocks raycasts; after 0.3 s
            // the panel is fully open and input is let through again.
            Assert.True(UIRoot.Instance.m_LoadingBg.raycastTarget);
            GameRun.Wait(0.3f);
            Assert.Equal(1f, computer.ShopPanel.localScale.y);
            Assert.False(UIRoot.Instance.m_LoadingBg.raycastTarget);
            computer.Btn_Print(1);
            // Printing closes the computer pop-up and shows the printed paper in the scene.
            Assert.False(computer.gameObject.activeSelf);
            Assert.True(computer.PrintPaper[1].gameObject.activeSelf);
            Assert.True(m23.IsDo("M23Print"));

            // 手机按键 (显示的数字是按键序号 + 1)
            M7PopPhone phone = InScene<M7PopPhone>("M7PopPhone");
            phone.Btn_Open();
            foreach (int key in new[] { 0, 1, 2 }) phone.Btn_TriggerClick(key);
            // Keys 0, 1 and 2 display as "123".
            Assert.Equal("123", phone.m_Text.text);
            foreach (int key in new[] { 3, 4, 5, 6 }) phone.Btn_TriggerClick(key);
            // Four more keys make seven wrong digits, so the entry is cleared while the phone
            // stays open.
            Assert.Equal("", phone.m_Text.text);
            Assert.True(phone.gameObject.activeSelf);
            foreach (int key in new[] { 7, 5, 3, 1, 4, 8, 7 }) phone.Btn_TriggerClick(key);  //8642598
            Assert.False(phone.gameObject.activeSelf);

            // 男主手机: 拨 8532 是第五关的失败结局 "女主吃醋"
            GameRun.PlayMission<NewMission5>(MissionName.Mission5);
            PopManPhone manPhone = InScene<PopManPhone>("PopManPhone");
            manPhone.Btn_Open();
            // A wrong four-digit number clears the display and leaves the phone open.
            foreach (int key in new[] { 1, 2, 3, 4 }) manPhone.Btn_TriggerClick(key);
            Assert.Equal("", manPhone.m_Text.text);
            Assert.True(manPhone.gameObject.activeSelf);
            foreach (int key in new[] { 8, 5, 3, 2 }) manPhone.Btn_TriggerClick(key);
            Assert.False(manPhone.gameObject.activeSelf);
            // The ending's result opens about 8 s after the correct number is dialled.
            GameRun.Wait(8.1f);
            AssertResult(false);
            // Collect_M4 counts this mission's endings the same way Collect_M1 does for Mission2.
            Assert.Equal("1", GameDataManager.GetCollectData("Collect_M4", "0"));
        }

        [Fact]
        public void PayingToSkipALock_OpensItOnlyWithEnoughGold()
        {
            GameRun.StartNew();
            GameRun.PlayMission<NewMission5>(MissionName.Mission5);
            LockBase box = InScene<LockBase>("LockBase");
            // The skip ID names the lock; a successful skip is later saved in PlayerPrefs under
            // this key.
            ComponentSkip skip = box.gameObject.AddComponent<ComponentSkip>();
            skip.m_SkipID = "M5Box";

            box.Btn_Open();
            GameRun.Wait(0.1f);
            Assert.True(Bag.m_SkipGo.activeSelf);
            // The skip costs 10 gold, shown as "X10".
            Assert.Equal("X10", Bag.m_SkipText.text);
            Bag.Btn_Skip();
            Window_CW cw = GameRun.Window<Window_CW>(WindowName.Window_CW);
            Assert.True(IsOpen(cw));
            // With no gold, the first Yes only swaps the dialog text to the not-enough-gold
            // message, and the second Yes opens the store.
            cw.Btn_CWYes();                 //没有金币: 提示金币不足, 可去商店
            Assert.False(box.m_LockOpend);
            Assert.True(IsOpen(cw));
            Assert.Equal(LanguageManager.Instance.GetText(((int)TextID.GoldNotEnough).ToString()), cw.m_CWContent.text);
            cw.Btn_CWYes();
            Assert.True(IsOpen(GameRun.Window<Window_Store>(WindowName.Window_Store)));

            // 5 gold is less than the 10 needed, so the lock stays shut.
            GameDataManager.SaveSetting("Gold", "5");   //不够 X10
            Bag.Btn_Skip();
            cw.Btn_CWYes();
            Assert.False(box.m_LockOpend);

            GameDataManager.SaveSetting("Gold", "10");
            Bag.Btn_Skip();
            cw.Btn_CWYes();
            GameRun.Wait(0.1f);
            Assert.True(box.m_LockOpend);
            Assert.False(box.gameObject.activeSelf);
            Assert.False(Bag.m_SkipGo.activeSelf);
            // A paid skip is saved as 1 under the skip ID, so it can be seen after a restart.
            Assert.Equal(1, PlayerPrefs.GetInt("M5Box", 0));
        }

        [Fact]
        public void OperationComponents_DoTheirSceneWork()
        {
            GameRun.StartNew();
            GameRun.PlayMission<NewMission2>(MissionName.Mission2);
            // A PointerEventData on the current EventSystem lets the test call OnPointerClick
            // directly, without a real pointer.
            PointerEventData tap = new PointerEventData(EventSystem.current);
            string output = CaptureConsole(() =>
            {
                // 拾取: 道具弹窗, 进背包, 记录操作, 场景里的物品隐藏
                OperationGet get = InScene<OperationGet>("OperationGet", true);
                get.m_GetItemNames = new[] { "M1JianDao" };
                get.m_OperationName = "GetJianDao";
                get.OnPointerClick(tap);
                Assert.True(Bag.m_PropCloseMask.enabled);
                Bag.ClosePropInfo();
                GameRun.Wait(1f);
                Assert.True(Bag.ConatinsItem("M1JianDao"));
                Assert.True(GameDataManager.GetOperation("GetJianDao"));
                // m_ActiveFalse objects are the scene's copy of the item; picking it up hides
                // them.
                Assert.False(get.m_ActiveFalse[0].activeSelf);

                // 点击: 需要选中物品, 否则提示
                OperationClick click = InScene<OperationClick>("OperationClick", true);
                click.m_NeedSelectItemName = "M1JianDao";
                click.m_CantDoTopText = "120";
                int done = 0;
                click.m_EventTriggerComplete.AddListener(() => done++);
                click.OnPointerClick(tap);
                // Without the needed item selected, nothing is completed and the top text shows
                // the can't-do message.
                Assert.Equal(0, done);
                Assert.True(UIRoot.Instance.m_TopText.gameObject.activeSelf);
                Assert.Equal(LanguageManager.Instance.GetText("120"), UIRoot.Instance.m_TopText.text);
                Assert.True(click.m_ActiveFalse[0].activeSelf);
                Assert.False(get.m_HideImages[0].raycastTarget);
                // The pickup's hidden images are reused as the click's show list, so re-enabled
                // raycasts prove that the click shows them.
                click.m_ShowImages = get.m_HideImages;
                BagItemOf("M1JianDao").Btn_Select();
                click.OnPointerClick(tap);
                Assert.True(get.m_HideImages[0].raycastTarget);
                Assert.Equal(1, done);
                Assert.False(click.m_ActiveFalse[0].activeSelf);
                // The scissors are unselected so the animation component's first click finds
                // nothing selected.
                BagItemOf("M1JianDao").Btn_Select();            //再点一下: 取消选中

                // 动画: 用掉物品, 动画播完后显示结果
                OperationAnimaion anim = InScene<OperationAnimaion>("OperationAnimaion", true);
                RectTransform moved = anim.m_ActiveTrue[0].GetComponent<RectTransform>();
                // The move has a 0.5 s delay and lasts 1 s, so it ends 1.5 s after the click; the
                // rotation has no delay and ends after 1 s.
                anim.m_AnimInfos = new[] {
                    new AnimationInfo { m_AnimType = AnimType.Move, m_Trans = moved, m_Value = new Vector3(100f, 0f, 0f), m_Time = 1f, m_Delay = 0.5f, m_CallBack = new LorneRa.EventTrigger() },
                    new AnimationInfo { m_AnimType = AnimType.Rotate, m_Trans = moved, m_Value = new Vector3(0f, 0f, 90f), m_Time = 1f, m_CallBack = new LorneRa.EventTrigger() } };
                int[] ended = new int[2];
                anim.m_AnimInfos[0].m_CallBack.AddListener(() => ended[0]++);
                anim.m_AnimInfos[1].m_CallBack.AddListener(() => ended[1]++);
                anim.m_NeedSelectItemName = "M1JianDao";
                anim.m_GetItemNames = new[] { "M23ChaTou" };
                anim.m_DeleteItemNames = new[] { "M1JianDao" };
                anim.m_OperationName = "CutLine";
                // A short wait before the first click lets the freshly created component finish
                // its own setup.
                GameRun.Wait(0.1f);
                anim.OnPointerClick(tap);
                Assert.True(Bag.ConatinsItem("M1JianDao"));   //没选中: 不动
                BagItemOf("M1JianDao").Btn_Select();
                anim.OnPointerClick(tap);
                Assert.False(Bag.ConatinsItem("M1JianDao"));
                Assert.True(GameDataManager.GetOperation("CutLine"));
                // While the animations run, m_ActiveFalse objects stay visible; they are hidden
                // once the animations have played.
                Assert.True(anim.m_ActiveFalse[0].activeSelf);
                GameRun.Wait(1.1f);
                // At 1.1 s only the rotation has finished; adding 0.5 s makes 1.6 s, past the
                // move's 1.5 s end.
                Assert.Equal(new[] { 0, 1 }, ended);    //先结束的是没有延迟的旋转
                GameRun.Wait(0.5f);
                Assert.Equal(new[] { 1, 1 }, ended);
                // The move adds 100 to the anchored x, compared to 3 decimal places.
                Assert.Equal(100f, moved.anchoredPosition.x, 3);
                Assert.False(anim.m_ActiveFalse[0].activeSelf);
                // Exactly one slot holds the granted item, so it was added only once.
                Assert.Single(Object.FindObjectsOfType<BagItem>(), b => b.m_Info != null && b.m_Info.m_ItemName == "M23ChaTou");

                // 音效与显示时的飘字
                ComponentSound sound = InScene<ComponentSound>("ComponentSound", true);
                sound.m_SoundName = "effect_Impact";
                sound.OnPointerClick(tap);
                // Waiting lets the earlier top text hide, so the next check shows that enabling
                // the component brings it back.
                GameRun.Wait(2.1f);
                Assert.False(UIRoot.Instance.m_TopText.gameObject.activeSelf);
                ComponentEnableShowTop top = InScene<ComponentEnableShowTop>("ComponentEnableShowTop");
                top.m_TextID = "121";
                top.gameObject.SetActive(true);
                Assert.True(UIRoot.Instance.m_TopText.gameObject.activeSelf);
                Assert.Equal(LanguageManager.Instance.GetText("121"), UIRoot.Instance.m_TopText.text);
            });
            // No error was logged anywhere in the operation run.
            Assert.DoesNotContain("[Error]", output);
        }

        // 规则: 每个失败结局的星星只记一次 (重启游戏后也是)
        [Fact]
        public void Rule_EachFailureEndingCountsItsStarOnce()
        {
            GameRun.StartNew();
            FailMission2();
            // Restarting with saved data and reaching the same ending again leaves the count at
            // "1".
            GameRun.Start();
            FailMission2();
            Assert.Equal("1", GameDataManager.GetCollectData("Collect_M1", "0"));

            Result.Btn_Restart();
            NewMission2 mission = (NewMission2)Now;
            // Clicking the network line twice without the scissors is a different failure ending,
            // so the count rises to "2" and the stars to 2.
            mission.Btn_NetLine();
            mission.Btn_NetLine();          //另一个结局 "男主拔网线"
            GameRun.Wait(1.6f);
            Assert.Equal("2", GameDataManager.GetCollectData("Collect_M1", "0"));
            Assert.Equal(2, GameDataManager.HaveMissionStar);
        }

        // 规则: 第 16 关起, 结算界面的下一关要够星星 (第 15 关的 Next 要 15 颗)
        [Fact]
        public void Rule_NextNeedsStarsFromMission16On()
        {
            // StartWith seeds saved settings as key and value pairs; here the saved progress is
            // 13.
            GameRun.StartWith("Mission", "13");
            NewMission14 m14 = GameRun.PlayMission<NewMission14>(MissionName.Mission14);
            PickUp(ItemName.M18XianNuBang).Btn_Select();
            m14.Btn_FishTank();
            GameRun.Wait(5f);
            AssertResult(true);
            Assert.Equal(14, GameDataManager.Mission);
            Result.Btn_Next();              //没有星星也能进第 15 关
            Assert.IsType<NewMission15>(Now);

            // 14 stars is one short of the 15 that Mission15's Next needs.
            GameDataManager.SaveCollectData("Collect_M0", "14");
            ((NewMission15)Now).Btn_MirrorONU();
            GameRun.Wait(2.6f);
            AssertResult(true);
            Assert.Equal(14, GameDataManager.Mission);  //第 15 关起过关不存进度
            Result.Btn_Next();
            Window_CW cw = GameRun.Window<Window_CW>(WindowName.Window_CW);
            Assert.True(IsOpen(cw));        //星星不够
            Assert.IsType<NewMission15>(Now);
            cw.Btn_CWCancel();
            // Cancelling the not-enough-stars dialog closes the result and returns to the start
            // window.
            Assert.False(IsOpen(Result));
            Assert.True(IsOpen(GameRun.Window<Window_Start>(WindowName.Window_Start)));

            // With 15 stars Next goes on to Mission16, and only then does the saved progress
            // become 15.
            GameDataManager.SaveCollectData("Collect_M0", "15");
            GameRun.PlayMission<NewMission15>(MissionName.Mission15).Btn_MirrorONU();
            GameRun.Wait(2.6f);
            Result.Btn_Next();
            Assert.IsType<NewMission16>(Now);
            Assert.False(IsOpen(Result));
            Assert.Equal(15, GameDataManager.Mission);
        }

        // 规则: 只有最新一关过关才存进度
        [Fact]
        public void Rule_OnlyTheNewestMissionAdvancesProgress()
        {
            GameRun.StartWith("Mission", "5");
            // Mission2 is won while progress is already 5, so the success flag is saved but
            // progress does not move.
            WinMission2();
            GameRun.Wait(3f);
            AssertResult(true);
            Assert.True(GameDataManager.GetSetttingData("MissionSucc1"));
            Assert.Equal(5, GameDataManager.Mission);
        }

        [Fact]
        public void EveryMission_LoadsAndRunsItsHandlers()
        {
            GameRun.StartNew();
            string output = CaptureConsole(() =>
            {
                foreach (MissionName name in Enum.GetValues(typeof(MissionName)))
                {
                    GameManager.Instance.StartMission(name);
                    GameRun.Wait(0.1f);
                    MissionBase mission = Now;
                    // The class name is "NewMission" plus the enum value plus one; for example,
                    // value 1 gives NewMission2, as the start window test shows.
                    Assert.Equal("NewMission" + ((int)name + 1), mission.GetType().Name);
                    foreach (MethodInfo handler in mission.GetType().GetMethods().Where(m => m.Name.StartsWith("Btn_")))
                    {
                        // Writes the handler's name before it runs, so each later error can be
                        // traced back to the last handler printed.
                        Console.WriteLine(name + "." + handler.Name);
                        // Every parameter is given a boxed int 0, so indexed buttons run with
                        // index 0.
                        try { handler.Invoke(mission, handler.GetParameters().Select(p => (object)0).ToArray()); }
                        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    }
                    GameRun.Wait(1f);
                    // A handler may leave the prop panel open and the game paused; closing it sets
                    // time running again for the following 9 s wait.
                    if (Bag.m_PropCloseMask.enabled)
                    {
                        Bag.ClosePropInfo();
                    }
                    GameRun.Wait(9f);
                }
            });
            // 每个错误连同它之前最近的一次点击
            string last = "";
            string errors = "";
            foreach (string line in output.Split('\n'))
            {
                // Handler lines begin with the enum name, which starts with "Mission"; Trim drops
                // a trailing carriage return.
                if (line.StartsWith("Mission")) last = line.Trim();
                else if (line.StartsWith("[Error]")) errors += last + ": " + line + "\n";
            }
            // The message lists every error with its handler, so a failure shows them all at once.
            Assert.True(errors == "", errors);
        }
    }
}
