// The start. It does Unity's part and no more: it runs as an Android phone of 1440x2560, builds the
// game's scenes in code (Scenes.cs) and plays them from commands typed on standard input
// (Commands.cs), beginning at the title. It ends at the end of input or when the game quits.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Start(args);
        Commands.Do("load Scene_Title");
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Commands.Do(line);
        }
    }

    /// <summary>The phone and the settings of the command line: --pad (an Xbox pad), --vr (VR).</summary>
    public static void Start(params string[] args)
    {
        Application.platform = RuntimePlatform.Android;
        Screen.width = 1440;
        Screen.height = 2560;
        Common.Option_ControllerType = args.Contains("--pad") ? ControllerSetting.XBOXPAD : ControllerSetting.NONE;
        Common.Option_VR = args.Contains("--vr") ? NonVRSetting.VR : NonVRSetting.NONE;
        Scenes.Register();
    }
}
