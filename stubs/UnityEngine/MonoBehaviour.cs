// Stands in for Unity's MonoBehaviour, coroutines, Time and the player loop (UnityEngine), plus the stand-in-only StandIn entry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_EnableCalled;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            return Engine.StartCoroutine(this, routine, true);
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMessageMethod(GetType(), methodName, value, value != null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!gameObject.activeInHierarchy)
                return Engine.StartCoroutine(this, null, true);
            IEnumerator e;
            try { e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); return null; }
            return Engine.StartCoroutine(this, e, true);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal int m_Kind;          // 0 下一帧, 1 等时间
        internal int m_ResumeFrame;
        internal double m_ResumeTime;
        internal Coroutine() { }
    }

    public static class Time
    {
        /// <summary>
        /// Here deltaTime is always 0.02 times timeScale and unscaledDeltaTime is always 0.02,
        /// because each Frame advances by a fixed step, unlike Unity, which measures the real time
        /// elapsed between frames.
        /// </summary>
        public static float deltaTime => (float)Engine.s_DeltaTime;
        public static float unscaledDeltaTime => (float)Engine.FrameSeconds;
        public static float timeScale
        {
            get => Engine.s_TimeScale;
            set
            {
                if (value < 0f || value > 100f) { Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); value = Mathf.Clamp(value, 0f, 100f); }
                Engine.s_TimeScale = value;
            }
        }
    }

    // 替身专用入口: 宿主 (player / 测试) 推进帧
    public static class StandIn
    {
        public static void Step(float seconds)
        {
            double x = seconds / Engine.FrameSeconds;
            int frames = (int)Math.Ceiling(x - Math.Max(1e-4, x * 1e-6));
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        public static void ReloadScene() => Engine.ReloadScene();
    }

    internal static class Engine
    {
        internal const double FrameSeconds = 0.02;
        const double Eps = 1e-5;

        internal static double s_DeltaTime = FrameSeconds;
        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static float s_TimeScale = 1f;
        internal static int s_FrameCount;

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // ---------- 帧 ----------

        internal static void Frame()
        {
            s_FrameCount++;
            s_DeltaTime = FrameSeconds * s_TimeScale;
            s_Time += s_DeltaTime;
            s_UnscaledTime += FrameSeconds;
            s_Behaviours.RemoveAll(b => b.m_Destroyed);

            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started || mb.m_Destroyed || !mb.m_EnableCalled) continue;
                mb.m_Started = true;
                if (Call(mb, "Start") is IEnumerator e && mb.m_GameObject.activeInHierarchy) StartCoroutine(mb, e, false);
            }

            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_Started && mb.m_EnableCalled && !mb.m_Destroyed) Call(mb, "Update");

            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy) { StopCoroutine(co); continue; }
                if (co.m_Kind == 0 && s_FrameCount >= co.m_ResumeFrame) Resume(co);
                else if (co.m_Kind == 1 && s_FrameCount >= co.m_ResumeFrame && s_Time >= co.m_ResumeTime - Eps) Resume(co);
            }

            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_Started && mb.m_EnableCalled && !mb.m_Destroyed) Call(mb, "LateUpdate");

            foreach (KeyValuePair<Object, double> d in s_DestroyQueue.ToArray())
            {
                if (s_Time < d.Value - Eps) continue;
                s_DestroyQueue.Remove(d);
                DestroyNow(d.Key);
            }
        }

        internal static void ReloadScene()
        {
            foreach (GameObject go in s_Roots.ToArray())
                if (!go.m_DontDestroy) DestroyNow(go);
            // The time scale is reset to 1 on reload here, unlike Unity, where Time.timeScale
            // keeps its value across scene loads.
            s_TimeScale = 1f;
        }

        // ---------- 根对象 / 查找 ----------

        internal static void AddRoot(GameObject go) { if (!go.m_Asset && !go.m_Destroyed && !s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }
        internal static int RootIndex(GameObject go) { int i = s_Roots.IndexOf(go); return i < 0 ? 0 : i; }

        internal static List<Object> FindLive(Type type, bool includeInactive)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject root in s_Roots.ToArray()) CollectLive(root, type, includeInactive, result);
            return result;
        }

        static void CollectLive(GameObject go, Type type, bool includeInactive, List<Object> result)
        {
            if (go.m_Destroyed || (!includeInactive && !go.m_ActiveSelf)) return;
            if (type == typeof(GameObject) || type == typeof(Object)) result.Add(go);
            if (type != typeof(GameObject))
                foreach (Component c in go.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
            foreach (Transform t in go.m_Transform.m_Children.ToArray()) CollectLive(t.m_GameObject, type, includeInactive, result);
        }

        internal static GameObject FindByName(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (Object o in FindLive(typeof(GameObject), false))
            {
                GameObject go = (GameObject)o;
                Transform t = go.m_Transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.m_GameObject.m_Name == parts[i]) { t = t.m_Parent; i--; }
                if (i < 0 && (!rooted || t == null)) return go;
            }
            return null;
        }

        // ---------- 组件与生命周期 ----------

        internal static Component Attach(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("AddComponent: type " + type + " is not a Component");
            if (typeof(Transform).IsAssignableFrom(type)) return go.m_Transform;
            if (type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("Cannot add component of type '" + type.Name + "' because it is abstract. Add component of type that is derived from '" + type.Name + "' instead.");
                return null;
            }
            Component comp = (Component)Activator.CreateInstance(type, true);
            comp.m_GameObject = go;
            go.m_Components.Add(comp);
            return comp;
        }

        internal static void HierarchyChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (!wasActive && now) Activate(go);
            else if (wasActive && !now) Deactivate(go);
        }

        // Awake (首次) 然后 OnEnable, 对整棵活动子树
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                if (!mb.m_Awoken)
                {
                    mb.m_Awoken = true;
                    s_Behaviours.Add(mb);
                    Call(mb, "Awake");
                }
                if (!go.activeInHierarchy) return;
                if (mb.m_Enabled && !mb.m_EnableCalled && !mb.m_Destroyed)
                {
                    mb.m_EnableCalled = true;
                    Call(mb, "OnEnable");
                }
            }
            foreach (Transform t in go.m_Transform.m_Children.ToArray())
                if (t.m_GameObject.m_ActiveSelf && !t.m_GameObject.m_Destroyed) Activate(t.m_GameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                StopAllCoroutines(mb);
                if (mb.m_EnableCalled)
                {
                    mb.m_EnableCalled = false;
                    Call(mb, "OnDisable");
                }
            }
            foreach (Transform t in go.m_Transform.m_Children.ToArray())
                if (t.m_GameObject.m_ActiveSelf) Deactivate(t.m_GameObject);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.m_Awoken || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
            if (mb.m_Enabled && !mb.m_EnableCalled) { mb.m_EnableCalled = true; Call(mb, "OnEnable"); }
            else if (!mb.m_Enabled && mb.m_EnableCalled) { mb.m_EnableCalled = false; Call(mb, "OnDisable"); }
        }

        // ---------- 销毁 ----------

        internal static bool IsAssetPart(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.m_GameObject;
            return go != null && go.Root.m_Asset;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead. Destroying the transform component is not allowed."); return; }
            if (IsAssetPart(obj)) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
            s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, t <= 0f ? double.NegativeInfinity : s_Time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Component c) DestroyComponent(c);
            else
            {
                if (obj is ScriptableObject) { CallMethod(obj, "OnDisable"); CallMethod(obj, "OnDestroy"); }
                obj.m_Destroyed = true;
            }
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            CallOnDestroy(go);
            if (go.m_Destroyed) return;
            Transform tr = go.m_Transform;
            if (tr.m_Parent != null) tr.m_Parent.m_Children.Remove(tr);
            else RemoveRoot(go);
            MarkDestroyed(go);
        }

        static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) Call(mb, "OnDestroy");
            foreach (Transform t in go.m_Transform.m_Children.ToArray()) CallOnDestroy(t.m_GameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                if (c is MonoBehaviour mb) StopAllCoroutines(mb);
                c.m_Destroyed = true;
            }
            foreach (Transform t in go.m_Transform.m_Children) MarkDestroyed(t.m_GameObject);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
            if (c is MonoBehaviour mb)
            {
                StopAllCoroutines(mb);
                if (mb.m_EnableCalled) { mb.m_EnableCalled = false; Call(mb, "OnDisable"); }
                if (mb.m_Awoken) Call(mb, "OnDestroy");
            }
            c.m_GameObject.m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        // ---------- 反射调用 ----------

        static MethodInfo Lookup(Type type, string name)
        {
            lock (s_Methods)
            {
                if (!s_Methods.TryGetValue(type, out Dictionary<string, MethodInfo> map)) s_Methods[type] = map = new Dictionary<string, MethodInfo>();
                if (map.TryGetValue(name, out MethodInfo m)) return m;
                m = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length == 0 && !mi.IsGenericMethodDefinition) { m = mi; break; }
                    if (m != null) break;
                }
                map[name] = m;
                return m;
            }
        }

        internal static object Call(MonoBehaviour mb, string name) => CallMethod(mb, name);

        internal static object CallMethod(object target, string name)
        {
            MethodInfo m = Lookup(target.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        internal static MethodInfo FindMessageMethod(Type type, string name, object value, bool hasValue)
        {
            MethodInfo zero = null, one = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = mi.GetParameters();
                    if (ps.Length == 0 && zero == null) zero = mi;
                    else if (ps.Length == 1 && one == null)
                    {
                        Type pt = ps[0].ParameterType;
                        if (value == null ? (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null || !hasValue) : pt.IsInstanceOfType(value)) one = mi;
                    }
                }
            }
            return hasValue ? (one ?? zero) : (zero ?? one);
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            go.Check();
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
                MethodInfo m = FindMessageMethod(c.GetType(), name, value, hasValue);
                if (m == null) continue;
                received = true;
                object[] args = null;
                if (m.GetParameters().Length == 1)
                {
                    Type pt = m.GetParameters()[0].ParameterType;
                    args = new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
                }
                try { m.Invoke(c, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---------- 协程 ----------

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, bool checkActive)
        {
            if (checkActive && !mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = mb, m_Routine = routine };
            mb.m_Coroutines.Add(co);
            s_Coroutines.Add(co);
            Resume(co);
            return co;
        }

        static void Resume(Coroutine co)
        {
            if (co.m_Done) return;
            bool moved;
            try { moved = co.m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); Remove(co); return; }
            if (co.m_Done) return;
            if (!moved) { Remove(co); return; }
            co.m_ResumeFrame = s_FrameCount + 1;
            co.m_Kind = 0;
            // Only WaitForSeconds is told apart here; any other yielded value, including a nested
            // Coroutine or IEnumerator, resumes on the next frame, unlike Unity, which waits for a
            // yielded coroutine to finish first.
            if (co.m_Routine.Current is WaitForSeconds ws)
            {
                co.m_Kind = 1;
                co.m_ResumeTime = s_Time + ws.m_Seconds;
            }
        }

        static void Remove(Coroutine co)
        {
            co.m_Done = true;
            co.m_Owner.m_Coroutines.Remove(co);
            s_Coroutines.Remove(co);
        }

        internal static void StopCoroutine(Coroutine co) { if (!co.m_Done) Remove(co); }

        internal static void StopAllCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in mb.m_Coroutines.ToArray()) Remove(co);
        }
    }
}
