// The start: the engine would load the game's scenes and turn touches and physics into calls on its
// scripts. This console host does that part: it builds the scenes (Scenes.cs), starts at scene 0, runs
// the frames and reads one command a line from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        for (string line; (line = Console.ReadLine()) != null;)
            Run(line);
    }

    /// <summary>Runs one command line; a word that starts with # begins a comment.</summary>
    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).TakeWhile(w => !w.StartsWith("#")).ToArray();
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "tap":
                    GameObject target = Find(words[1]);
                    object arg = words.Length < 4 ? null : int.TryParse(words[3], out int number) ? number : Find(words[3]);
                    Engine.Frame(() => target.SendMessage(words[2], arg));
                    break;
                case "touch":
                    GameObject a = Find(words[1]), b = Find(words[2]);
                    Engine.Frame(() => Engine.Touch(a, b));
                    break;
                case "wait":
                    for (int frames = (int)Math.Round(double.Parse(words[1]) / 0.02); frames > 0; frames--)
                        Engine.Frame();
                    break;
                case "key":
                    Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "pref":
                    PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                    break;
                case "show":
                    Console.WriteLine(Show(Named(string.Join(" ", words.Skip(1)))));
                    break;
                case "prefs":
                    Console.WriteLine(string.Join(" ", PlayerPrefs.Saved.Select(p => p.Key + "=" + p.Value)));
                    break;
                default:
                    Console.WriteLine("commands: tap OBJECT METHOD [ARG], touch A B, wait SECONDS, key KEY, pref KEY VALUE, show NAME, prefs");
                    break;
            }
        }
        catch (Exception e) when (e is InvalidOperationException || e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    /// <summary>The active object of that name; NAME#N is the N-th of them.</summary>
    public static GameObject Find(string spec)
    {
        string[] parts = spec.Split('#');
        return Engine.objects.Where(o => o.name == parts[0] && o.activeInHierarchy).ElementAtOrDefault(parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0)
            ?? throw new ArgumentException("no active object " + spec);
    }

    /// <summary>The object of that name, an active one before an inactive one.</summary>
    public static GameObject Named(string name) =>
        Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault() ?? throw new ArgumentException("no object " + name);

    static string Show(GameObject o)
    {
        string line = $"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")}, position {o.transform.position}, rotation {o.transform.rotation.eulerAngles}";
        foreach (Component component in o.GetComponents<Component>())
        {
            if (component is Text text)
                line += $", text \"{text.text}\"";
            if (component is RawImage rawImage)
                line += ", texture " + rawImage.texture?.name;
            if (component is Image image)
                line += ", sprite " + image.sprite?.name;
            if (component is Graphic graphic)
                line += $", alpha {graphic.alpha:0.##}";
            else if (component is MonoBehaviour script)
                line += $", {script.GetType().Name} {(script.enabled ? "enabled" : "disabled")}";
            if (component is AudioSource audio)
                line += audio.isPlaying ? ", audio playing" : ", audio stopped";
        }
        return line;
    }
}
