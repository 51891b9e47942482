// Stand-in for NGUI (the UI kit; global namespace): labels, toggles, tweens and Localization, plain and
// without drawing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
    public Material material = new Material();
}

public class UIToggle : MonoBehaviour
{
    public bool value;
}

/// <summary>Plays from its start (factor 0) to its end (factor 1) over the duration, forward once shown.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 0.3f;
    public float factor;
    int direction = 1;

    public void PlayForward()
    {
        direction = 1;
    }

    public void PlayReverse()
    {
        direction = -1;
    }

    void Update()
    {
        factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
        Apply();
    }

    protected abstract void Apply();
}

public class TweenAlpha : UITweener
{
    public float from, to = 1f, value;

    protected override void Apply()
    {
        value = from + (to - from) * factor;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Apply()
    {
        transform.localPosition = from + (to - from) * factor;
    }
}

/// <summary>Texts by key from Resources/Localization.csv beside the build: header KEY and the languages.</summary>
public static class Localization
{
    static readonly string[] header;
    static readonly Dictionary<string, string[]> rows = new Dictionary<string, string[]>();
    static int column = 1;

    static Localization()
    {
        var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv"));
        header = lines[0].Split(',');
        foreach (var line in lines.Skip(1).Where(l => l.Length > 0))
        {
            var cells = line.Split(',');
            rows[cells[0]] = cells;
        }
    }

    public static string language
    {
        get { return header[column]; }
        set { column = Array.IndexOf(header, value); }
    }

    public static string Get(string key)
    {
        return rows.TryGetValue(key, out var cells) && column > 0 && column < cells.Length && cells[column] != "" ? cells[column] : key;
    }
}
