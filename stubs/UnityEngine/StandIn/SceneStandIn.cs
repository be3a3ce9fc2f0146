// The scene stand-in (DESIGN.md "The scene stand-in"): the game's scenes and prefabs are not here,
// so what they would have held is made when the code asks for it. All its rules are in this file:
// - Transform.Find(name) gives the child of that name, else makes a blank one (for a path, each
//   missing part) carrying the game's MonoBehaviour its name gives: the class of the same name, or,
//   for a child "Panel<suffix>" under an object carrying a game class X + "Panel"... (or so named),
//   the class X + "Panel" + <suffix>; else, under an object carrying a game class Y (or so named),
//   the class Y + <suffix> or Y + "Panel" + <suffix>. A child made with a class starts inactive (its Awake/OnEnable
//   run when SetActive(true) makes it active); one with no class starts active.
// - GetComponent<T>() on an object with no T adds a T (not for an interface or abstract T).
// - Resources.Load of a path with no shipped file gives a blank asset: a GameObject named after the
//   path's last part carrying the game's class of that name, then filled by Engine.PrefabBuilder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    internal static class SceneStandIn
    {
        static Dictionary<string, Type> s_GameTypes;
        static int s_AssemblyCount;

        // The game's MonoBehaviour classes by name, from the loaded assemblies other than the stand-ins'.
        static Type GameType(string name)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (s_GameTypes == null || assemblies.Length != s_AssemblyCount)
            {
                Dictionary<string, Type> types = new Dictionary<string, Type>();
                Assembly stubs = typeof(MonoBehaviour).Assembly;
                foreach (Assembly a in assemblies)
                {
                    if (a == stubs || a.IsDynamic) continue;
                    Type[] all;
                    try { all = a.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { all = e.Types; }
                    foreach (Type t in all)
                    {
                        if (t == null || t.IsAbstract || t.IsGenericTypeDefinition || !typeof(MonoBehaviour).IsAssignableFrom(t)) continue;
                        if (!types.TryGetValue(t.Name, out Type had) || had.Namespace != null && t.Namespace == null) types[t.Name] = t;
                    }
                }
                s_GameTypes = types;
                s_AssemblyCount = assemblies.Length;
            }
            s_GameTypes.TryGetValue(name, out Type found);
            return found;
        }

        // The game class a child made under parent carries, or null.
        static Type ClassFor(Transform parent, string childName)
        {
            Type t = GameType(childName);
            if (t != null) return t;
            if (!childName.StartsWith("Panel", StringComparison.Ordinal) || childName.Length == "Panel".Length) return null;
            string suffix = childName.Substring("Panel".Length);
            // The panel's class, or its name where its scene object held no script of its own.
            foreach (string n in parent.m_GameObject.m_Components.OfType<MonoBehaviour>().Select(c => c.GetType().Name).Append(parent.m_GameObject.name))
            {
                if (GameType(n) == null && n != parent.m_GameObject.name) continue;
                int i = n.LastIndexOf("Panel", StringComparison.Ordinal);
                if (i >= 0 && (t = GameType(n.Substring(0, i + "Panel".Length) + suffix)) != null) return t;
                if ((t = GameType(n + suffix) ?? GameType(n + childName)) != null) return t;
            }
            return null;
        }

        internal static Transform Find(Transform t, string path)
        {
            foreach (string part in path.Split('/'))
                if (part.Length > 0) t = t.ChildNamed(part) ?? MakeChild(t, part);
            return t;
        }

        static Transform MakeChild(Transform parent, string name)
        {
            Type cls = ClassFor(parent, name);
            GameObject go = new GameObject(name, parent, cls == null, false);
            if (cls != null) go.AddComponent(cls);
            return go.m_Transform;
        }

        internal static Component GetOrAddComponent(GameObject go, Type type)
        {
            Component c = go.FindComponent(type);
            if ((object)c != null || type.IsInterface || type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) return c;
            return go.AddComponent(type);
        }

        internal static GameObject BlankAsset(string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            GameObject go = new GameObject(name, null, true, true);
            Type cls = GameType(name);
            if (cls != null) go.AddComponent(cls);
            if (Engine.PrefabBuilder != null) Engine.PrefabBuilder(go, path);
            return go;
        }
    }
}
