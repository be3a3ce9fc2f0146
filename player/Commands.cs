// The player's typed commands (DESIGN.md "The start"): each acts on the live scene through the
// engine stand-in, then runs one frame; `frames N` runs N.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>Runs one command line; false once the player should stop (quit).</summary>
    public static bool Run(string line, TextWriter output)
    {
        string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
        {
            return true;
        }
        output.WriteLine("> " + line.Trim());
        string cmd = parts[0];
        string arg = parts.Length > 1 ? parts[1] : "";
        string rest = parts.Length > 2 ? parts[2] : "";
        if (arg.StartsWith("\""))
        {
            // A quoted PATH may hold spaces: `show "Main Camera"`.
            string[] quoted = line.Substring(line.IndexOf('"') + 1).Split('"', 2);
            arg = quoted[0];
            rest = quoted.Length > 1 ? quoted[1].Trim() : "";
        }
        switch (cmd)
        {
            case "quit":
                return false;
            case "frames":
                Engine.Frames(int.TryParse(arg, out int n) ? n : 1);
                return true;
            case "scene":
                // Loaded at the end of this frame; its scripts start in the next one.
                UnityEngine.SceneManagement.SceneManager.LoadScene(arg);
                Engine.Frame();
                break;
            case "key":
                if (Enum.TryParse(arg, true, out KeyCode key))
                {
                    Engine.PressKey(key);
                }
                else
                {
                    output.WriteLine("no key named " + arg);
                }
                break;
            case "mouse":
                Engine.PressMouse(int.TryParse(arg, out int b) ? b : 0);
                break;
            case "file":
                // The file the next open or save dialog answers with (the stand-in of comdlg32).
                Comdlg32.FileNamed = arg;
                break;
            case "show":
                GameObject shown = Find(arg, output);
                if (shown != null)
                {
                    Show(shown.transform, 0, output);
                }
                break;
            default:
                GameObject go = Find(arg, output);
                Action act = () =>
                {
                    try
                    {
                        Act(cmd, go, arg, rest, output);
                    }
                    catch (Exception e)
                    {
                        // A script's exception is printed and the frames go on, as in Unity.
                        output.WriteLine(e);
                    }
                };
                if (go != null && (cmd == "down" || cmd == "up"))
                {
                    // A press and a release are the left button's: their handlers run in the frame
                    // it goes down (after `down`, up in the next frame), as the event system sends them.
                    if (cmd == "down")
                    {
                        Engine.PressMouse(0);
                    }
                    Engine.Frame(act);
                    return true;
                }
                if (go != null)
                {
                    act();
                }
                break;
        }
        Engine.Frame();
        return true;
    }

    static void Act(string cmd, GameObject go, string path, string rest, TextWriter output)
    {
        PointerEventData data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
        switch (cmd)
        {
            case "click":
                // A Button takes the click; an object without one, its pointer-click handlers.
                Button button = go.GetComponents<Button>().FirstOrDefault();
                if (button == null)
                {
                    Each<IPointerClickHandler>(go, path, output, h => h.OnPointerClick(data));
                    return;
                }
                button.OnPointerClick(data);
                return;
            case "type":
                InputField input = go.GetComponents<InputField>().FirstOrDefault();
                if (input == null)
                {
                    output.WriteLine("no InputField at " + path);
                    return;
                }
                input.text = rest;
                input.onEndEdit.Invoke(input.text);
                return;
            case "pick":
                Dropdown dropdown = go.GetComponents<Dropdown>().FirstOrDefault();
                if (dropdown == null)
                {
                    output.WriteLine("no Dropdown at " + path);
                    return;
                }
                if (!dropdown.isActiveAndEnabled || !dropdown.interactable)
                {
                    // As a click on it would: only an active, interactable Dropdown opens its list.
                    output.WriteLine("Dropdown at " + path + " is not interactable");
                    return;
                }
                dropdown.value = int.TryParse(rest, out int n) ? n : 0;
                return;
            case "toggle":
                Toggle toggle = go.GetComponents<Toggle>().FirstOrDefault();
                if (toggle == null)
                {
                    output.WriteLine("no Toggle at " + path);
                    return;
                }
                toggle.isOn = rest == "on";
                return;
            case "slide":
                Slider slider = go.GetComponents<Slider>().FirstOrDefault();
                if (slider == null)
                {
                    output.WriteLine("no Slider at " + path);
                    return;
                }
                slider.value = float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v) ? v : 0f;
                return;
            case "enter":
                Each<IPointerEnterHandler>(go, path, output, h => h.OnPointerEnter(data));
                return;
            case "exit":
                Each<IPointerExitHandler>(go, path, output, h => h.OnPointerExit(data));
                return;
            case "down":
                Each<IPointerDownHandler>(go, path, output, h => h.OnPointerDown(data));
                return;
            case "up":
                Each<IPointerUpHandler>(go, path, output, h => h.OnPointerUp(data));
                return;
            case "touch":
            case "untouch":
                // 2D physics is not simulated: a trigger contact is typed. PATH's scripts meet the
                // collider of each object named after it (enter, then stay while it holds), or
                // leave it (exit); as the engine, each message goes only to the scripts that take it.
                string[] messages = (cmd == "touch" ? new[] { "OnTriggerEnter2D", "OnTriggerStay2D" } : new[] { "OnTriggerExit2D" })
                    .Where(m => go.GetComponents<MonoBehaviour>().Any(s => s.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)).ToArray();
                if (messages.Length == 0)
                {
                    output.WriteLine("no trigger handler at " + path);
                }
                foreach (string other in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    GameObject met = Find(other, output);
                    foreach (string message in met != null ? messages : new string[0])
                    {
                        go.SendMessage(message, met.GetComponent<Collider2D>());
                    }
                }
                return;
            case "drag":
                bool any = go.GetComponents<IBeginDragHandler>().Length + go.GetComponents<IDragHandler>().Length + go.GetComponents<IEndDragHandler>().Length > 0;
                if (!any || !go.activeInHierarchy)
                {
                    output.WriteLine("no drag handler at " + path + (go.activeInHierarchy ? "" : " shown"));
                    return;
                }
                foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
                foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(data);
                foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
                return;
            default:
                output.WriteLine("unknown command " + cmd);
                return;
        }
    }

    static void Each<T>(GameObject go, string path, TextWriter output, Action<T> call)
    {
        T[] handlers = go.GetComponents<T>();
        if (handlers.Length == 0 || !go.activeInHierarchy)
        {
            // The event system reaches only shown objects.
            output.WriteLine("no " + typeof(T).Name + " at " + path + (go.activeInHierarchy ? "" : " shown"));
            return;
        }
        foreach (T h in handlers)
        {
            try
            {
                call(h);
            }
            catch (Exception e)
            {
                output.WriteLine(e);
            }
        }
    }

    /// <summary>
    /// The object at PATH: names joined by '/', from a root, or from the first object of the
    /// first name anywhere in the scene. Only existing objects are found.
    /// </summary>
    public static GameObject Find(string path, TextWriter output)
    {
        GameObject go = Engine.FindPath(path);
        if (go == null)
        {
            string[] names = path.Split('/');
            Queue<Transform> queue = new Queue<Transform>(Engine.Roots().Select(r => r.transform));
            while (queue.Count > 0 && go == null)
            {
                Transform t = queue.Dequeue();
                if (t.name == names[0])
                {
                    go = Down(t, names);
                }
                foreach (Transform child in t)
                {
                    queue.Enqueue(child);
                }
            }
        }
        if (go == null)
        {
            output.WriteLine("nothing at " + path);
        }
        return go;
    }

    static GameObject Down(Transform t, string[] names)
    {
        for (int i = 1; i < names.Length && t != null; i++)
        {
            Transform next = null;
            foreach (Transform child in t)
            {
                if (child.name == names[i])
                {
                    next = child;
                    break;
                }
            }
            t = next;
        }
        return t == null ? null : t.gameObject;
    }

    static void Show(Transform t, int depth, TextWriter output)
    {
        GameObject go = t.gameObject;
        string comps = string.Join(",", go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name));
        string text = "";
        foreach (Text label in go.GetComponents<Text>())
        {
            text += " \"" + label.text + "\"";
        }
        foreach (InputField input in go.GetComponents<InputField>())
        {
            text += " [" + input.text + "]";
        }
        string at = t.localPosition == Vector3.zero ? "" : " at " + t.localPosition;
        output.WriteLine(new string(' ', depth * 2) + t.name + (go.activeSelf ? "" : " (inactive)") + (comps.Length > 0 ? " <" + comps + ">" : "") + text + at);
        foreach (Transform child in t)
        {
            Show(child, depth + 1, output);
        }
    }
}
