using UnityEngine;
using UnityEngine.EventSystems;

namespace LorneRa
{
    /// <summary>
    /// 游戏入口
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance { get; private set; }

        void Awake()
        {
            // Set first, because components added below run their Awake inside AddComponent and
            // may reach GameManager.Instance.
            Instance = this;

            //读取存档（声音开关在 SoundManager 创建时要用）
            GameDataManager.Init();

            // Managers must exist before the UI root is set up and the start window is opened at
            // the end of Awake.
            gameObject.AddComponent<WindowManager>();
            gameObject.AddComponent<MissionManager>();
            gameObject.AddComponent<SoundManager>();

            //场景里的主摄像机（Window_Bag 按 MainCamera 标签找它）与 EventSystem（Window_Bag.PassEvent 用）
            GameObject cameraGo = new GameObject("Main Camera");
            cameraGo.tag = "MainCamera";
            cameraGo.AddComponent<Camera>();
            GameObject eventSystemGo = new GameObject("EventSystem");
            eventSystemGo.AddComponent<EventSystem>();
            eventSystemGo.AddComponent<StandaloneInputModule>();

            GameObject root = Instantiate(Resources.Load<GameObject>("UIRoot"));
            root.name = "UIRoot";
            // The canvas is handed over before any window opens.
            EVVANOR.Instance.Init(root.GetComponent<Canvas>());

            WindowManager.Instance.OpenWindow<Window_Start>(WindowName.Window_Start);
        }

        /// <summary>
        /// 开始关卡
        /// </summary>
        public void StartMission(MissionName Mission)
        {
            Window_Start start = WindowManager.Instance.GetWindow<Window_Start>(WindowName.Window_Start);
            if (start != null)
            {
                // Closed only if it is open, so StartMission also works when the start window is
                // not showing.
                start.Close();
            }
            WindowManager.Instance.OpenWindow<Window_Bag>(WindowName.Window_Bag);
            MissionManager.Instance.StartMission(Mission);
        }

        /// <summary>
        /// 返回开始界面
        /// </summary>
        public void BackToStart()
        {
            // The mission is closed before the bag window, then the start window opens again.
            MissionManager.Instance.CloseMission();
            Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);
            if (bag != null)
            {
                bag.Close();
            }
            WindowManager.Instance.OpenWindow<Window_Start>(WindowName.Window_Start);
        }

        public void BtnLike()
        {
            Application.OpenURL(AppConst.LikeUrl);
        }

        public void BtnMoreGame()
        {
            WindowManager.Instance.OpenWindow<Window_MoreGame>(WindowName.Window_MoreGame);
        }

        public void BtnTapTap()
        {
            Application.OpenURL(AppConst.TapTapUrl);
        }

        public void BtnWeiBo()
        {
            Application.OpenURL(AppConst.WeiBoUrl);
        }
    }
}
