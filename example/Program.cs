using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Does Unity's part: builds the scenes, runs frames and feeds the clicks and keys typed on
/// standard input, one command a line (wait S, click NAME[#N] [VALUE], tap, key Escape, show).
/// </summary>
public static class Program
{
    public const float FrameTime = 0.02f;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Splash");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Console.Write(Run(line));
        if (Engine.QuitRequested)
            Console.WriteLine("Application quit");
    }

    public static void Start(string scene)
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Build(Scenes.BuildGameManager);
        Application.LoadLevel(scene);
        Engine.Frame(FrameTime);
    }

    public static string Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return "";
        switch (words[0])
        {
            case "wait":
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return "";
            case "tap":
                Engine.PressMouse();
                Engine.Frame(FrameTime);
                return "";
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Engine.Frame(FrameTime);
                return "";
            case "click":
                return Click(words[1], words.Length > 2 ? words[2] : null);
            case "show":
                StringBuilder text = new StringBuilder();
                foreach (GameObject go in Engine.Objects)
                    if (go.transform.parent == null)
                        Show(go, 0, text);
                return text.ToString();
        }
        return "Unknown command " + words[0] + "; use wait, click, tap, key or show\n";
    }

    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            Engine.Frame(FrameTime);
    }

    /// <summary>The n-th active object of that name, in the order show lists them.</summary>
    public static GameObject Find(string name, int n = 1)
    {
        foreach (GameObject go in Engine.Objects)
            if (go.transform.parent == null)
            {
                GameObject found = Find(go, name, ref n);
                if (found != null)
                    return found;
            }
        return null;
    }

    static GameObject Find(GameObject go, string name, ref int n)
    {
        if (!go.activeSelf)
            return null;
        if (go.name == name && --n == 0)
            return go;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject found = Find(go.transform.GetChild(i).gameObject, name, ref n);
            if (found != null)
                return found;
        }
        return null;
    }

    static string Click(string target, string value)
    {
        string[] parts = target.Split('#');
        GameObject go = Find(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 1);
        if (go == null)
            return "No active object " + target + "\n";
        BoxCollider collider = go.GetComponent<BoxCollider>();
        if (collider != null && !collider.enabled)
            return "The click on " + target + " did nothing: its collider is off\n";
        foreach (Component c in go.GetComponents())
            Engine.Call(c, "OnClick", value);
        return "";
    }

    static void Show(GameObject go, int depth, StringBuilder text)
    {
        if (!go.activeSelf)
            return;
        text.Append(' ', depth * 2).Append(go.name);
        foreach (Component c in go.GetComponents())
        {
            UILabel label = c as UILabel;
            UISprite sprite = c as UISprite;
            AudioSource audio = c as AudioSource;
            if (label != null)
                text.Append(" label \"" + label.text + "\" alpha " + label.alpha);
            if (sprite != null)
                text.Append(" sprite " + (sprite.spriteName ?? "-") + " colour " + sprite.color + (sprite.enabled ? "" : " (hidden)"));
            if (c is BoxCollider && !((BoxCollider)c).enabled)
                text.Append(" collider off");
            if (audio != null)
                text.Append(" audio " + (audio.isPlaying ? "plays " + audio.clip.name : "stopped") + ", last sound "
                    + (audio.lastOneShot == null ? "none" : audio.lastOneShot.name) + ", volume " + audio.volume);
        }
        text.AppendLine();
        for (int i = 0; i < go.transform.childCount; i++)
            Show(go.transform.GetChild(i).gameObject, depth + 1, text);
    }
}
