using System;
using System.IO;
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
            string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
            return dir;
        }

        // 重启游戏 (同一个存档目录)
        public static void Start()
        {
            StandIn.ReloadScene();
            new GameObject("GameManager").AddComponent<GameManager>();
            StandIn.Step(0.1f);
        }

        public static void StartNew()
        {
            NewSave();
            Start();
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
            return (T)MissionManager.Instance.m_MissionNow;
        }
    }
}
