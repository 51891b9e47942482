// The player's input, one command a line (see README.md): what a phone's screen, keys and focus would
// give the game, and what Unity's editor shows when an object is selected.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Commands
{
    /// <summary>
    /// Frame rate the commands step the game at: "load", "key" and "touch" run one frame of 1/60 s,
    /// about 0.0167 s, and "wait" uses 60 unless a rate is given.
    /// </summary>
    const float Fps = 60f;

    public static void Do(string line)
    {
        // Runs of spaces count as one separator, so "key   Space" gives two words, and a blank
        // line returns before anything runs.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            Run(words);
        }
        catch (Exception e)
        {
            // Any failure, a missing word (an index past the array's end) or a bad number
            // included, is printed and input goes on; the inner exception comes first so a script
            // method reached by reflection in Send reports its own message.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "load":
                SceneManager.LoadScene(words[1]);
                // One frame runs right after the load so the new scene has stepped once before the
                // next command is read.
                PlayerLoop.Frame(1f / Fps);
                break;
            case "wait":
                // "wait 2" passes 2 and 60 to PlayerLoop.Run; "wait 2 30" passes 2 and 30.
                PlayerLoop.Run(Number(words[1]), words.Length > 2 ? Number(words[2]) : Fps);
                break;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(words[1]));
                PlayerLoop.Frame(1f / Fps);
                break;
            case "send":
                Send(Named(words[1]), words[2], words.Skip(3).ToArray());
                break;
            case "touch":
                // "touch FireZone" gives 0 seconds and Math.Max still runs one frame of 1/60 s;
                // "touch FireZone 2" passes 2 and runs 2 seconds. Without an active Player-tagged
                // object FindWithTag gives null and the call throws.
                float seconds = words.Length > 2 ? Number(words[2]) : 0f;
                Physics.Touch(Named(words[1]), GameObject.FindWithTag("Player").GetComponent<Collider>(), seconds);
                PlayerLoop.Run(Math.Max(seconds, 1f / Fps));
                break;
            case "focus":
                // The list is copied first because a handler that creates objects adds them to
                // SceneManager.objects while it is walked; bool.Parse takes "true" or "false" in
                // any case.
                foreach (var o in SceneManager.objects.ToList()) o.SendMessage("OnApplicationFocus", bool.Parse(words[1]));
                break;
            case "select":
                Named(words[1]).SendMessage("OnDrawGizmosSelected");
                break;
            case "open":
                // Unlike the other commands this finds inactive objects too, so it can open a
                // closed popup.
                Any(words[1]).SetActive(true);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: load, wait, key, send, touch, focus, select, open, show");
                break;
        }
    }

    static float Number(string word)
    {
        // Invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static GameObject Named(string name)
    {
        // GameObject.Find sees only active objects, so a hidden popup or its child cannot be named
        // here.
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    /// <summary>An object of the scene, shown or not: what a scene's button that shows it holds.</summary>
    public static GameObject Any(string name)
    {
        return SceneManager.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
    }

    /// <summary>A button's call: the public method of that name on one of the object's scripts.</summary>
    static void Send(GameObject target, string method, string[] args)
    {
        foreach (var script in target.GetComponents<MonoBehaviour>())
        {
            // Scripts are tried in the order they were added; the first public instance method
            // with that name and argument count wins.
            var m = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) continue;
            // Each word is converted to its parameter's type, so "send Player Hit 10 20 Spark 1"
            // calls Hit(10f, 20f, "Spark", 1).
            var values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            m.Invoke(script, values);
            return;
        }
        throw new ArgumentException(target.name + " has no " + method + " taking " + args.Length + " values");
    }

    static void Show()
    {
        foreach (var o in SceneManager.objects.Where(o => o.activeInHierarchy))
        {
            var label = o.GetComponent<UILabel>();
            if (label != null)
            {
                // The material's colour is printed only when it is not white, so an untinted label
                // shows its own colour alone.
                var tint = label.material.color.Equals(Color.white) ? "" : ", " + label.material.color + " material";
                Console.WriteLine(o.name + ": \"" + label.text + "\" (" + label.color + tint + ")");
            }
            var toggle = o.GetComponent<UIToggle>();
            if (toggle != null) Console.WriteLine(o.name + ": " + (toggle.value ? "on" : "off"));
            var player = o.GetComponent<Player_Controller>();
            if (player != null)
            {
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: hp {1}, armor {2}, sp {3}, target lock {4}",
                    o.name, player.hp, player.armor, player.sp, player.targetLock ? "on" : "off"));
            }
            var t = o.transform;
            // The transform is printed only when it differs from zero position, zero rotation and
            // unit scale.
            if (!t.localPosition.Equals(new Vector3()) || !t.rotation.eulerAngles.Equals(new Vector3()) || !t.localScale.Equals(new Vector3(1f, 1f, 1f)))
            {
                Console.WriteLine(o.name + ": position " + Of(t.localPosition) + ", rotation " + Of(t.rotation.eulerAngles) + ", scale " + Of(t.localScale));
            }
            var button = o.GetComponent<Collider2D>();
            if (button != null && !button.enabled) Console.WriteLine(o.name + ": button off");
        }
        Console.WriteLine("resolution " + Screen.width + "x" + Screen.height + ", quality level " + QualitySettings.level + ", time scale " + Time.timeScale);
    }

    static string Of(Vector3 v)
    {
        // Up to four decimals with trailing zeros dropped: 1.5 prints as "1.5", 0.333333 as
        // "0.3333", 2 as "2".
        return string.Format(CultureInfo.InvariantCulture, "({0:0.####}, {1:0.####}, {2:0.####})", v.x, v.y, v.z);
    }
}
