/*
 * Caches one window per WindowName. The first OpenWindow for a name loads the Resources prefab of
 * that name, puts it under UIRoot, stores its T component and calls Init, and every call then
 * opens the window. GetWindow never creates a window and gives null for a name not yet opened.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 界面管理：界面为同名预设，创建在 UIRoot 下
    /// </summary>
    public class WindowManager : MonoBehaviour
    {
        public static WindowManager Instance { get; private set; }

        private Dictionary<WindowName, WindowBase> m_Windows = new Dictionary<WindowName, WindowBase>();

        void Awake()
        {
            // Set in Awake, so other scripts can use Instance only after this object has awoken.
            Instance = this;
        }

        public T OpenWindow<T>(WindowName Name) where T : WindowBase
        {
            WindowBase window;
            if (!m_Windows.TryGetValue(Name, out window))
            {
                GameObject go = Instantiate(Resources.Load<GameObject>(Name.ToString()));
                go.name = Name.ToString();
                // Passing false keeps the prefab's local position, rotation and scale under
                // UIRoot.
                go.transform.SetParent(UIRoot.Instance.transform, false);
                window = go.GetComponent<T>();
                m_Windows.Add(Name, window);
                window.Init(Name);
            }
            window.Open();
            // If the cached window is not a T, it is still opened but null is returned.
            return window as T;
        }

        public T GetWindow<T>(WindowName Name) where T : WindowBase
        {
            WindowBase window;
            if (m_Windows.TryGetValue(Name, out window))
            {
                return window as T;
            }
            return null;
        }
    }
}
