// Stands in for the game's missing art and prefabs (UnityEngine assets): blank placeholder assets and prefabs filled like a scene would be.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    internal static class Placeholder
    {
        const int ListCount = 30;
        const int MaxDepth = 3;
        const int MaxPlainDepth = 5;

        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static string LastSegment(string path)
        {
            string p = path.Replace('\\', '/').TrimEnd('/');
            int i = p.LastIndexOf('/');
            return i >= 0 ? p.Substring(i + 1) : p;
        }

        internal static Type FindType(string name, Type baseType)
        {
            string key = baseType.FullName + ":" + name;
            lock (s_Types) if (s_Types.TryGetValue(key, out Type cached)) return cached;
            Type found = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                {
                    if (t == null || t.Name != name || t.IsAbstract || t.IsGenericTypeDefinition || !baseType.IsAssignableFrom(t)) continue;
                    if (found == null || (found.Assembly == SerializeRules.StubAssembly && t.Assembly != SerializeRules.StubAssembly)) found = t;
                }
            }
            if (found != null) lock (s_Types) s_Types[key] = found;
            return found;
        }

        internal static GameObject Prefab(string path)
        {
            string key = "prefab:" + path;
            lock (s_Assets)
            {
                if (s_Assets.TryGetValue(key, out Object o) && o != null) return (GameObject)o;
                string name = LastSegment(path);
                GameObject go = new GameObject(name, true);
                go.m_Placeholder = true;
                Type t = FindType(name, typeof(MonoBehaviour));
                if (t != null)
                {
                    Component c = Engine.Attach(go, t);
                    if (c != null) Fill(c, go, 0, new List<Type> { t }, 0);
                }
                s_Assets[key] = go;
                return go;
            }
        }

        internal static Object Asset(Type type, string path)
        {
            string key = type.FullName + ":" + path;
            lock (s_Assets)
            {
                if (s_Assets.TryGetValue(key, out Object o) && o != null) return o;
                o = NewAsset(type, LastSegment(path));
                if (o != null) s_Assets[key] = o;
                return o;
            }
        }

        internal static Object NewAsset(Type type, string name)
        {
            if (type.IsAbstract || type == typeof(Object)) type = typeof(Sprite);
            Object o = (Object)SerializeRules.Create(type);
            o.m_Name = name;
            return o;
        }

        internal static GameObject NewChild(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, false);
            go.m_Placeholder = true;
            go.m_Transform.m_Parent = parent.m_Transform;
            parent.m_Transform.m_Children.Add(go.m_Transform);
            return go;
        }

        internal static Type Concrete(Type t)
        {
            if (!t.IsAbstract && !t.IsInterface) return t;
            if (typeof(Graphic).IsAssignableFrom(t) && typeof(Image).IsSubclassOf(t)) return typeof(Image);
            return null;
        }

        // 占位物体上 GetComponent 缺失时补上 (并按场景填好)
        internal static Component AddMissing(GameObject go, Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type)) return null;
            Type concrete = Concrete(type);
            if (concrete == null || concrete == typeof(Component) || concrete == typeof(Behaviour) || concrete == typeof(MonoBehaviour)) return null;
            Component c = Engine.Attach(go, concrete);
            if (c == null) return null;
            Prepare(c, go, 0, new List<Type> { concrete });
            if (go.activeInHierarchy) Engine.Activate(go);
            return c;
        }

        static void Prepare(Component c, GameObject go, int depth, List<Type> path)
        {
            if (c is Image img && img.sprite == null) img.sprite = (Sprite)NewAsset(typeof(Sprite), go.m_Name);
            if (c.GetType().Assembly != SerializeRules.StubAssembly) Fill(c, go, depth, path, 0);
        }

        static void Fill(object target, GameObject owner, int depth, List<Type> path, int plainDepth)
        {
            foreach (FieldInfo f in SerializeRules.Fields(target.GetType()))
            {
                if (f.DeclaringType.Assembly == SerializeRules.StubAssembly) continue;
                Type ft = f.FieldType;
                object cur = f.GetValue(target);
                if (SerializeRules.IsEngineObject(ft))
                {
                    if ((cur as Object) == null) f.SetValue(target, Make(ft, owner, f.Name, depth, path));
                }
                else if (ft.IsArray)
                {
                    Type et = ft.GetElementType();
                    int n = SerializeRules.IsEngineObject(et) ? ListCount : 0;
                    Array a = Array.CreateInstance(et, n);
                    for (int i = 0; i < n; i++) a.SetValue(Make(et, owner, f.Name + "_" + i, depth, path), i);
                    f.SetValue(target, a);
                }
                else if (SerializeRules.ListElement(ft) is Type lt)
                {
                    IList l = (IList)Activator.CreateInstance(ft);
                    if (SerializeRules.IsEngineObject(lt))
                        for (int i = 0; i < ListCount; i++) l.Add(Make(lt, owner, f.Name + "_" + i, depth, path));
                    f.SetValue(target, l);
                }
                else if (ft == typeof(string))
                {
                    if (cur == null) f.SetValue(target, "");
                }
                else if (SerializeRules.IsPlainSerializable(ft))
                {
                    object inst = cur ?? SerializeRules.Create(ft);
                    if (ft.Assembly != SerializeRules.StubAssembly && plainDepth < MaxPlainDepth) Fill(inst, owner, depth, path, plainDepth + 1);
                    f.SetValue(target, inst);
                }
            }
        }

        static Object Make(Type ft, GameObject owner, string name, int depth, List<Type> path)
        {
            if (ft == typeof(GameObject)) return NewChild(owner, name);
            if (typeof(Component).IsAssignableFrom(ft))
            {
                Type concrete = Concrete(ft);
                if (concrete == null) return null;
                GameObject child = NewChild(owner, name);
                if (typeof(Transform).IsAssignableFrom(concrete)) return child.m_Transform;
                Component c = Engine.Attach(child, concrete);
                if (c == null) return null;
                if (c is Image img) img.sprite = (Sprite)NewAsset(typeof(Sprite), name);
                if (concrete.Assembly != SerializeRules.StubAssembly && depth < MaxDepth && !path.Contains(concrete))
                    Fill(c, child, depth + 1, new List<Type>(path) { concrete }, 0);
                return c;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(ft) || typeof(TextAsset).IsAssignableFrom(ft)) return null;
            if (ft.IsAbstract && ft != typeof(Object)) return null;
            return NewAsset(ft, name);
        }
    }
}
