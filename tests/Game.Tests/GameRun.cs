using System;
using System.IO;
using System.Reflection;
using LorneRa;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // 测试的启动: 每个测试一个新存档目录, 场景重新载入, 再像场景那样创建 GameManager
    public static class GameRun
    {
        public static string NewSave()
        {
            // Format "N" gives 32 hex digits without hyphens, so each call names a new folder; the
            // folder is not created here.
            string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
            return dir;
        }

        // 重启游戏 (同一个存档目录)
        public static void Start()
        {
            StandIn.ReloadScene();
            // 如同新进程: 文本表按这份存档的语言重读 (测试进程里 LanguageManager 单例不会重建)
            GameDataManager.Init();
            LanguageManager.Instance.GetLanguageInfo();
            // 提示单例也重建 (从这份存档读回 "GameTips")
            typeof(TipManager).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            new GameObject("GameManager").AddComponent<GameManager>();
            // Stepping 0.1 s lets the new GameManager start up, so callers can find the start
            // window right after.
            StandIn.Step(0.1f);
        }

        public static void StartNew()
        {
            NewSave();
            Start();
        }

        // 带存档启动: 新存档里先存下这些设置 (键, 值, 键, 值 ...), 再重启, 返回开始界面
        public static Window_Start StartWith(params string[] settings)
        {
            // The settings go into a save that has been started once; the second Start then loads
            // them like a relaunch.
            StartNew();
            // Arguments are key/value pairs, and an odd last key is dropped: ("Gold", "25", "X")
            // saves only Gold, and no arguments save nothing.
            for (int i = 0; i + 1 < settings.Length; i += 2)
            {
                GameDataManager.SaveSetting(settings[i], settings[i + 1]);
            }
            Start();
            return Window<Window_Start>(WindowName.Window_Start);
        }

        public static T Window<T>(WindowName name) where T : WindowBase
        {
            return WindowManager.Instance.GetWindow<T>(name);
        }

        public static void Wait(float seconds)
        {
            StandIn.Step(seconds);
        }

        // 从开始界面进入关卡 (如同点两次关卡按钮)
        public static T PlayMission<T>(MissionName mission) where T : MissionBase
        {
            GameManager.Instance.StartMission(mission);
            StandIn.Step(0.1f);
            // The cast throws if the running mission is not a T.
            return (T)MissionManager.Instance.m_MissionNow;
        }
    }
}
