// The stand-in's Object.Instantiate: a clone of the whole hierarchy with its components; each
// component's fields are copied (lists and arrays into new ones), and references to objects inside
// the cloned hierarchy point to their clones, as Unity does. A UnityEvent's listeners added from code
// are not copied (nor does Unity copy them); the calls the prefab wired are, onto the clone's targets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Instantiate(Object original)
        {
            if ((object)original == null || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).m_GameObject;

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneObjects(source, null, map);
            root.m_Name = source.m_Name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);

            // The clone is a scene root with the original's world values.
            Transform rt = root.m_Transform, st = source.m_Transform;
            root.m_IsAsset = false;
            Engine.s_Roots.Add(root);
            rt.m_LocalPosition = st.position;
            rt.m_LocalScale = st.lossyScale;

            if (root.activeInHierarchy) Engine.ActivateTree(root);
            return original is GameObject ? root : map[original];
        }

        // The clone objects and components, not yet in the scene (the root is held as an asset).
        static GameObject CloneObjects(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(from.m_Name, parent, from.m_ActiveSelf, (object)parent == null);
            go.tag = from.tag;
            map[from] = go;
            foreach (Component c in from.m_Components)
            {
                if (c is Transform)
                {
                    map[c] = go.m_Transform;
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = go;
                go.m_Components.Add(copy);
                if (copy is MonoBehaviour mb) Engine.s_Behaviours.Add(mb);
                map[c] = copy;
            }
            foreach (Transform child in from.m_Transform.m_Children)
                CloneObjects(child.m_GameObject, go.m_Transform, map);
            return go;
        }

        static FieldInfo[] FieldsOf(Type type)
        {
            if (s_Fields.TryGetValue(type, out FieldInfo[] fields)) return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                // Every instance field is taken, including private fields without SerializeField
                // and fields of types Unity does not serialize, so the clone keeps values that
                // Unity's Instantiate would leave at what the constructor and field initializers
                // give.
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsLiteral) continue;
                    if (t == typeof(Transform) && (f.Name == "m_Parent" || f.Name == "m_Children")) continue;
                    list.Add(f);
                }
            }
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in FieldsOf(from.GetType()))
            {
                object v = f.GetValue(from);
                if (v is UnityEventBase wired)
                {
                    wired.CopyPersistentCalls((UnityEventBase)f.GetValue(to), o => (Object)Remap(o, map));
                    continue;
                }
                f.SetValue(to, Remap(v, map));
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object clone) ? clone : o;
            if (v is Array a)
            {
                Array copy = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in (IList)v) list.Add(Remap(item, map));
                return list;
            }
            // Any other reference, such as an instance of a plain serializable class, is shared by
            // the original and the clone, whereas Unity gives the clone its own copy.
            return v;
        }
    }
}
