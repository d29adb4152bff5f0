/*
 * The engine's part and no more: registers the scenes, loads "UI", and plays one command at a
 * time (click NAME, swipe up|down, press BUTTON, wait SECONDS), then prints what changed on
 * screen since the last command, and in the game scene a line for the hero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Keyed by what Screen yields (a GameObject, a Text, an Image, or a tuple pairing a component
    /// with a name) and holding the line last printed for it; tuples compare by value, so the same
    /// key comes back on every call.
    /// </summary>
    readonly Dictionary<object, string> last = new Dictionary<object, string>();

    public Host(string dataPath, TextWriter output)
    {
        // Reset comes first because it clears the registered scenes, so registering before it
        // would leave the load with no scene to build.
        Engine.Reset(dataPath);
        Engine.Out = output;
        Scenes.Register();
        // Before a load destroys the old scene, its pending changes are printed; afterwards TryAdd
        // puts the new scene's lines into last without replacing entries of kept objects, so a
        // fresh scene prints only its name and later changes.
        Engine.BeforeLoad = PrintChanges;
        Engine.AfterLoad = () =>
        {
            Engine.Print("scene " + Engine.SceneName);
            foreach (var (key, line) in Screen()) last.TryAdd(key, line);
        };
        // Settle carries out the load of scene 0, Frame runs the first Start calls, and
        // PrintChanges reports what they changed.
        Application.LoadLevel(0);
        Engine.Settle();
        Engine.Frame();
        PrintChanges();
    }

    public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name); }

    public void Run(string command)
    {
        // Splitting into at most two parts keeps everything after the first word as the argument,
        // so "press Jump" gives arg "Jump" and a bare "swipe" gives an empty one.
        var words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case "click":
                // Any active script with a public parameterless instance method of that name
                // counts, and the first in object order wins; Send then calls it with no
                // arguments.
                var button = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<MonoBehaviour>())
                    .FirstOrDefault(b => b.GetType().GetMethod(arg, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) != null);
                if (button == null) Engine.Print("no button " + arg);
                else Engine.Send(button, arg);
                break;
            case "swipe":
                var drag = Engine.Find(typeof(DragController)) as DragController;
                if (drag == null) { Engine.Print("no drag area"); break; }
                var data = new PointerEventData();
                // The drag goes from screen y 0 to -100 for "down" and to +100 for any other
                // argument, all inside this command with no frame between.
                Input.mousePosition = new Vector3(0, 0);
                drag.BeginDrag(data);
                Input.mousePosition = new Vector3(0, arg == "down" ? -100 : 100);
                drag.OnDrag(data);
                drag.EndDrang(data);
                break;
            case "press":
                // The name stays in ButtonsDown for exactly one frame, since Frame clears the set
                // at its end.
                Engine.ButtonsDown.Add(arg);
                Engine.Frame();
                break;
            case "wait":
                // Seconds become whole 0.02 s frames: wait 1 runs 50 frames, while wait 0.01 gives
                // 0.5, which rounds to even and runs none; a non-numeric argument makes
                // double.Parse throw.
                double frames = Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / Engine.Step);
                for (int i = 0; i < frames && !Engine.HasQuit; i++) Engine.Frame();
                break;
            default:
                Engine.Print("unknown command: " + command);
                // Returning here skips the settle and the change report.
                return;
        }
        // A scene load asked for during the command happens now, and BeforeLoad prints the old
        // scene's changes before it goes.
        Engine.Settle();
        PrintChanges();
        // Only a scene with an active HeroController gets the hero line.
        if (Engine.Find(typeof(HeroController)) is HeroController hero)
            Engine.Print("hero height " + Number(hero.transform.position.y) + (hero.isCheckGround ? ", on ground" : "")
                + (hero.IsHeroJump ? ", jumping" : "") + (hero.IsHeroSlide ? ", sliding" : "")
                + (hero.IsHeroPower ? ", powered" : "") + (hero.IsHeroDie ? ", dead" : ""));
    }

    /// <summary>
    /// At most two decimals and no trailing zeros: -3.456 prints "-3.46" and 2.0 prints "2".
    /// </summary>
    static string Number(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

    /// <summary>What the player sees: each object shown or hidden, texts, images, fills and animator parameters.</summary>
    static IEnumerable<(object, string)> Screen()
    {
        foreach (var o in Engine.Objects)
        {
            yield return (o, o.name + (o.activeSelf ? " shown" : " hidden"));
            foreach (var c in o.Components)
            {
                if (c is Text text) yield return (text, o.name + " \"" + text.text + "\"");
                if (c is Image image)
                {
                    yield return (image, o.name + " sprite " + (image.sprite?.name ?? "none"));
                    // The fill has its own tuple key, apart from the Image's sprite key, so a
                    // change to either prints only its own line.
                    yield return ((image, "fill"), o.name + " fill " + Number(image.fillAmount));
                }
                // Each animator parameter is keyed by animator and name; bool values print as
                // "true" or "false".
                if (c is Animator anim)
                    foreach (var p in anim.parameters)
                        yield return ((anim, p.Key), o.name + "." + p.Key + " " + (p.Value is float f ? Number(f) : p.Value.ToString().ToLowerInvariant()));
            }
        }
    }

    void PrintChanges()
    {
        var now = Screen().ToList();
        // A line is printed when its key is new or its text differs from the stored one.
        foreach (var (key, line) in now)
            if (!last.TryGetValue(key, out var old) || old != line) Engine.Print(line);
        // Rebuilding last from this list drops keys that vanished, so removed objects are never
        // reported.
        last.Clear();
        foreach (var (key, line) in now) last[key] = line;
    }
}

public static class Program
{
    public static void Main()
    {
        var host = new Host(Application.persistentDataPath, Console.Out);
        string line;
        // Reading stops at the end of input or once the game quits, and blank lines are skipped.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
            if (line.Trim() != "") host.Run(line);
    }
}
