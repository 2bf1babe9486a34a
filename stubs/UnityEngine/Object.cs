// Stands in for Unity's object model (UnityEngine: Object, GameObject, Component, Behaviour, ScriptableObject).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only RequireReceiver is defined here, while Unity's enum also has DontRequireReceiver.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver }

    public class Object
    {
        static int s_NextId;
        internal bool m_Destroyed;
        internal string m_Name = "";
        readonly int m_InstanceId = --s_NextId;

        public virtual string name { get => m_Name; set => m_Name = value ?? ""; }
        public int GetInstanceID() => m_InstanceId;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && this == null;
        public override int GetHashCode() => m_InstanceId;
        public override string ToString() => m_Destroyed ? "null" : name + " (" + GetType().FullName + ")";

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
            if (go == null) return;
            if (go.transform.m_Parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.m_DontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, false);

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object o in Engine.FindLive(typeof(T), includeInactive)) result.Add((T)o);
            return result.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal RectTransform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_Asset;
        internal bool m_Placeholder;
        internal bool m_DontDestroy;
        string m_Tag = "Untagged";
        int m_Layer;

        public GameObject(string name) : this(name, false) { Engine.AddRoot(this); }

        internal GameObject(string name, bool asset)
        {
            m_Name = name ?? "";
            m_Asset = asset;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        internal void Check()
        {
            if (m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
        }

        internal GameObject Root { get { Transform t = m_Transform; while (t.m_Parent != null) t = t.m_Parent; return t.m_GameObject; } }
        internal bool IsLive => !m_Destroyed && !Root.m_Asset;
        internal bool ActiveInTree { get { for (Transform t = m_Transform; t != null; t = t.m_Parent) if (!t.m_GameObject.m_ActiveSelf) return false; return true; } }

        public Transform transform { get { Check(); return m_Transform; } }
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => IsLive && ActiveInTree;
        /// <summary>
        /// Any string is accepted as a tag here, and null becomes "Untagged". Unity rejects a tag
        /// that is not defined in the project's tag list.
        /// </summary>
        public string tag { get => m_Tag; set => m_Tag = value ?? "Untagged"; }
        /// <summary>
        /// Any int is stored as the layer here, while Unity only accepts layers 0 to 31.
        /// </summary>
        public int layer { get => m_Layer; set => m_Layer = value; }
        public bool CompareTag(string tag) => m_Tag == tag;

        public void SetActive(bool value)
        {
            Check();
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            Engine.HierarchyChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            Check();
            Component c = Engine.Attach(this, componentType);
            if (c is MonoBehaviour && activeInHierarchy) Engine.Activate(this);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            Check();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            // On a placeholder object, a missing component is created and returned here. Unity's
            // GetComponent returns null when no component matches.
            if (m_Placeholder) return Placeholder.AddMissing(this, type);
            return null;
        }

        internal T GetComponentNoAdd<T>() where T : class
        {
            foreach (Component c in m_Components) if (!c.m_Destroyed && c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() { List<T> l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            Check();
            results.Clear();
            foreach (Component c in m_Components) if (!c.m_Destroyed && c is T t) results.Add(t);
        }

        public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);

        public static GameObject Find(string name) => Engine.FindByName(name);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> l = new List<GameObject>();
            foreach (Object o in Engine.FindLive(typeof(GameObject), false)) if (((GameObject)o).m_Tag == tag) l.Add((GameObject)o);
            return l.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        internal void Check()
        {
            if (m_Destroyed || m_GameObject == null || m_GameObject.m_Destroyed)
                throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        public override string name { get => m_GameObject != null ? m_GameObject.name : ""; set { if (m_GameObject != null) m_GameObject.name = value; } }
        public GameObject gameObject { get { Check(); return m_GameObject; } }
        public Transform transform { get { Check(); return m_GameObject.m_Transform; } }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb) Engine.EnabledChanged(mb);
            }
        }
        public bool isActiveAndEnabled => m_Enabled && !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy;
    }

    public class ScriptableObject : Object
    {
    }
}
