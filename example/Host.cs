using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part of Unity's player: opens a scene and runs typed commands (the README's
/// command table). Tests drive the same commands through Start and Execute.
/// </summary>
public static class Host
{
    /// <summary>True once `quit` has run.</summary>
    public static bool Ended;

    /// <summary>Registers the scenes and loads one ("MainScene" when none is named).</summary>
    public static void Start(string scene)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Ended = false;
        Scenes.Register();
        SceneManager.LoadScene(string.IsNullOrEmpty(scene) ? "MainScene" : scene);
        // The first frame (Start) runs before anything is shown, as when the scene appears.
        Engine.Step();
    }

    /// <summary>Runs one command line and returns what it prints (empty for most commands).</summary>
    public static string Execute(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#"))
        {
            return "";
        }
        try
        {
            switch (w[0])
            {
                case "tap":
                    return w.Length == 3 ? Tap(w[1], w[2]) : "error: usage: tap NAME METHOD";
                case "wait":
                    Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                    return "";
                case "touch":
                    if (w[1] == "up")
                    {
                        Input.SetMouseButton(0, false);
                    }
                    else
                    {
                        Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), 960, 0);
                        Input.SetMouseButton(0, true);
                    }
                    return "";
                case "pause":
                case "resume":
                    Engine.SendApplicationPause(w[0] == "pause");
                    return "";
                case "show":
                    return Show();
                case "scene":
                    SceneManager.LoadScene(w[1]);
                    return "";
                case "quit":
                    // Leaving the app sends it to the background before it is closed, as on the device.
                    Engine.SendApplicationPause(true);
                    PlayerPrefs.Save();
                    Ended = true;
                    return "";
            }
            return "error: unknown command: " + line.Trim();
        }
        catch (Exception e)
        {
            Exception x = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            string at = (x.StackTrace ?? "").Split('\n')[0].Trim();
            return "error: " + x.GetType().Name + ": " + x.Message + (at.Length > 0 ? " (" + at + ")" : "");
        }
    }

    /// <summary>
    /// Calls the public method of the active GameObject NAME (any component that has it). NAME#N picks
    /// the N-th active object of that name (clones the code leaves with one name, e.g. aquarium cells).
    /// </summary>
    private static string Tap(string name, string method)
    {
        int nth = 0, hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth))
        {
            name = name.Substring(0, hash);
        }
        List<GameObject> named = new List<GameObject>();
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
        {
            if (go.name == name)
            {
                named.Add(go);
            }
        }
        if (nth > 0)
        {
            named = nth <= named.Count ? named.GetRange(nth - 1, 1) : new List<GameObject>();
        }
        foreach (GameObject go in named)
        {
            foreach (MonoBehaviour c in Object.FindObjectsOfType<MonoBehaviour>())
            {
                MethodInfo m = c.gameObject == go ? c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null) : null;
                if (m != null)
                {
                    m.Invoke(c, null);
                    return "";
                }
            }
        }
        return named.Count > 0 ? "error: " + name + " has no public method " + method : "error: no active GameObject " + name + (nth > 0 ? "#" + nth : "");
    }

    /// <summary>Every active, non-empty Text as `object name: text`, in hierarchy order.</summary>
    private static string Show()
    {
        StringBuilder sb = new StringBuilder();
        HashSet<Text> seen = new HashSet<Text>();
        if (Scenes.Root != null)
        {
            Walk(Scenes.Root.transform, sb, seen);
        }
        foreach (Text t in Object.FindObjectsOfType<Text>())
        {
            if (seen.Add(t))
            {
                Line(t, sb);
            }
        }
        return sb.ToString().TrimEnd('\n');
    }

    private static void Walk(Transform t, StringBuilder sb, HashSet<Text> seen)
    {
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        Text text = t.GetComponent<Text>();
        if (text != null && seen.Add(text))
        {
            Line(text, sb);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Walk(t.GetChild(i), sb, seen);
        }
    }

    private static void Line(Text t, StringBuilder sb)
    {
        if (t.enabled && t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text))
        {
            sb.Append(t.gameObject.name).Append(": ").Append(t.text.Replace("\n", " | ")).Append('\n');
        }
    }
}
