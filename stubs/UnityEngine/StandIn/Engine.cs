// The stand-in's own frame loop (no Unity name): it does the engine's part for the player and the
// tests. One frame is 1/60 s of game time; FixedUpdate runs once for every fixed step (0.02 s) of
// game time passed, as Unity steps it; OnGUI runs once a frame, after LateUpdate, with
// Event.current a MouseDown when the left button went down this frame, else a Repaint (the game
// reads mouse drags and the wheel there).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Engine
    {
        internal sealed class InvokeEntry
        {
            internal MonoBehaviour Owner;
            internal string Method;
            internal double Due;
        }

        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        internal static readonly List<Object> s_Destroy = new List<Object>();
        internal static string s_PendingScene;
        internal static bool s_QuitRequested;
        static double s_FixedTime;

        public static Action<string> SceneBuilder;

        // Fills a blank prefab (the object Resources.Load makes for a path with no shipped file) with
        // what the prefab held: set by the player, as SceneBuilder is.
        public static Action<GameObject, string> PrefabBuilder;

        public static string ActiveScene { get; private set; }

        public static bool QuitRequested { get { return s_QuitRequested; } }

        public static void LoadScene(string name)
        {
            s_PendingScene = null;
            foreach (GameObject go in s_Roots.ToArray())
                if (!go.m_DontDestroyOnLoad) DestroyNow(go);
            ActiveScene = name;
            if (SceneBuilder != null) SceneBuilder(name);
        }

        // events: what the event system sends this frame (pointer handlers), run once the frame's
        // keys and buttons are down or up.
        public static void Frame(Action events = null)
        {
            Time.s_FrameCount++;
            // Game time gains Time.FrameSeconds each frame however long the frame took in real
            // time, whereas Unity measures deltaTime from the clock.
            Time.s_DeltaTime = Time.FrameSeconds;
            Time.s_Time += Time.s_DeltaTime;
            Input.s_Up = Input.s_LastDown;
            Input.s_Down = Input.s_Pending;
            Input.s_Pending = new HashSet<KeyCode>();
            if (events != null) events();

            RunStarts();

            double frameTime = Time.s_Time;
            float frameDelta = Time.s_DeltaTime;
            while (s_FixedTime + Time.FixedSeconds <= frameTime + 1e-9)
            {
                s_FixedTime += Time.FixedSeconds;
                Time.s_Time = s_FixedTime;
                Time.s_DeltaTime = Time.FixedSeconds;
                SendToRunning("FixedUpdate");
            }
            Time.s_Time = frameTime;
            Time.s_DeltaTime = frameDelta;

            // As Unity's delayed start before the updates: what FixedUpdate made starts before Update.
            RunStarts();
            SendToRunning("Update");
            StepCoroutines();
            RunInvokes();
            SendToRunning("LateUpdate");
            // Unity calls OnGUI several times a frame, once for each event plus Layout and Repaint
            // passes, and sends a MouseDown for any mouse button. Here there is a single call, a
            // MouseDown only for the left button, and no MouseDrag or scroll-wheel event is ever
            // made.
            Event.current = new Event { type = Input.s_Down.Contains(KeyCode.Mouse0) ? EventType.MouseDown : EventType.Repaint };
            SendToRunning("OnGUI");
            Event.current = null;
            RunDestroys();
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.m_Done);

            if (s_PendingScene != null) LoadScene(s_PendingScene);
            Input.s_LastDown = Input.s_Down;
            Input.s_Down = new HashSet<KeyCode>();
            Input.s_Up = new HashSet<KeyCode>();
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        public static List<GameObject> Roots()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_Roots)
                if (!go.m_Destroyed) list.Add(go);
            return list;
        }

        public static GameObject FindPath(string path)
        {
            string[] parts = path.Split('/');
            Transform t = null;
            foreach (GameObject go in s_Roots)
                if (!go.m_Destroyed && go.m_Name == parts[0]) { t = go.m_Transform; break; }
            for (int i = 1; i < parts.Length && (object)t != null; i++) t = t.ChildNamed(parts[i]);
            return (object)t == null ? null : t.m_GameObject;
        }

        /// <summary>A call the scene or a prefab wired to a control's event: target's method with no argument.</summary>
        public static void AddPersistentCall(UnityEngine.Events.UnityEventBase e, Object target, string methodName) { e.AddPersistentCall(target, methodName); }

        public static void PressKey(KeyCode key) { Input.s_Pending.Add(key); }

        public static void PressMouse(int button) { Input.s_Pending.Add(KeyCode.Mouse0 + button); }

        public static void Reset()
        {
            foreach (GameObject go in s_Roots.ToArray()) DestroyNow(go);
            s_Roots.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroy.Clear();
            Resources.s_Loaded.Clear();
            s_PendingScene = null;
            s_QuitRequested = false;
            ActiveScene = null;
            s_FixedTime = 0;
            Time.s_Time = 0;
            Time.s_DeltaTime = 0f;
            Time.s_FrameCount = 0;
            Input.s_Pending.Clear();
            Input.s_LastDown = new HashSet<KeyCode>();
            Input.s_Down = new HashSet<KeyCode>();
            Input.s_Up = new HashSet<KeyCode>();
        }

        // ---- life cycle ----

        static bool Running(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Enabled && (object)mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy;
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 100; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (mb.m_Started || !mb.m_Awoken || !Running(mb)) continue;
                    mb.m_Started = true;
                    any = true;
                    Messages.Send(mb, "Start");
                }
                if (!any) break;
            }
        }

        static void SendToRunning(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_Started && Running(mb)) Messages.Send(mb, message);
        }

        internal static void AwakeAndEnable(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (mb.m_Destroyed || !go.activeInHierarchy) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Send(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_EnableSent && !mb.m_Destroyed && go.activeInHierarchy)
            {
                mb.m_EnableSent = true;
                Messages.Send(mb, "OnEnable");
            }
        }

        // The object has just become active in the hierarchy: Awake and OnEnable for it and its
        // active children.
        internal static void ActivateTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour mb) AwakeAndEnable(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (child.m_GameObject.m_ActiveSelf && !child.m_Destroyed) ActivateTree(child.m_GameObject);
            }
        }

        // The object has just become inactive in the hierarchy: OnDisable, and its coroutines stop.
        internal static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                StopCoroutines(mb, r => true);
                Disable(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf) DeactivateTree(child.m_GameObject);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if ((object)mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy) return;
            if (mb.m_Enabled) AwakeAndEnable(mb);
            else Disable(mb);
        }

        // OnDisable, once for the OnEnable sent before it.
        static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_EnableSent) return;
            mb.m_EnableSent = false;
            Messages.Send(mb, "OnDisable");
        }

        // ---- destroy ----

        static void RunDestroys()
        {
            Object[] due = s_Destroy.ToArray();
            s_Destroy.Clear();
            foreach (Object obj in due) DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) DeactivateTree(go);
                SendDestroy(go);
                Transform p = go.m_Transform.m_Parent;
                if ((object)p != null) p.m_Children.Remove(go.m_Transform);
                else s_Roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Transform)
            {
                // Unity does not destroy a Transform on its own.
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb, r => true);
                    Disable(mb);
                    if (mb.m_Awoken) Messages.Send(mb, "OnDestroy");
                }
                if ((object)c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else obj.m_Destroyed = true;
        }

        static void SendDestroy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) Messages.Send(mb, "OnDestroy");
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) SendDestroy(child.m_GameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                if (c is MonoBehaviour mb) StopCoroutines(mb, r => true);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) MarkDestroyed(child.m_GameObject);
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Due = Time.s_Time + time });
        }

        // The invokes that are due, each once; one whose script was destroyed is dropped.
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Due > Time.s_Time + 1e-9) continue;
                s_Invokes.Remove(e);
                if (!e.Owner.m_Destroyed) Messages.Send(e.Owner, e.Method);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.m_GameObject.activeInHierarchy)
            {
                Console.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = owner, m_MethodName = methodName, m_Routine = routine };
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in s_Coroutines)
                if (!co.m_Done && ReferenceEquals(co.m_Owner, owner) && which(co)) co.m_Done = true;
        }

        // Resumes, after Update, the coroutines that did not start this frame.
        static void StepCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
                if (!co.m_Done && co.m_SteppedFrame != Time.s_FrameCount) Step(co);
        }

        static void Step(Coroutine co)
        {
            co.m_SteppedFrame = Time.s_FrameCount;
            bool more;
            // Only MoveNext is called and the yielded value is ignored, so a routine resumes one
            // frame later whatever it yields. In Unity, WaitForSeconds, WaitForEndOfFrame,
            // WaitForFixedUpdate or a nested coroutine would hold it longer or resume it at
            // another point of the frame.
            try { more = co.m_Routine.MoveNext(); }
            catch (Exception e)
            {
                Console.WriteLine(e);
                co.m_Done = true;
                return;
            }
            if (!more) co.m_Done = true;
        }
    }
}
