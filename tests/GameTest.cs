// What every test begins with: no stored prefs, the game's and the engine's state as at a new start
// of the example (an Android phone, 1440x2560), a signed-out player and a new store, and the
// console captured so a test can read what the player saw and heard.
using System;
using System.IO;
using DarkTonic.MasterAudio;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        ObscuredPrefs.DeleteAll();
        foreach (var field in typeof(Common).GetFields())
        {
            if (!field.IsLiteral) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        Common_CharacterDB.characterID = 1;
        Localization.language = "Korea";
        Time.timeScale = 1f;
        Application.quit = false;
        UM_GameServiceManager.Instance.player = null;
        UM_GameServiceManager.Instance.ConnectionSate = UM_ConnectionState.DISCONNECTED;
        UM_InAppPurchaseManager.Client = new UM_InAppPurchaseManager();
        MasterAudio.UnmuteEverything();
        MasterAudio.played.Clear();
        Console.SetOut(output);
    }

    /// <summary>Starts as the example does, with its command line, and plays its commands.</summary>
    protected void Start(params string[] args)
    {
        Program.Start(args);
    }

    protected void Play(params string[] commands)
    {
        foreach (var command in commands) Commands.Do(command);
    }

    /// <summary>An object of the scene, shown or not.</summary>
    protected static GameObject Any(string objectName)
    {
        return Commands.Any(objectName);
    }

    protected static T Get<T>(string objectName)
    {
        return Any(objectName).GetComponent<T>();
    }

    protected static bool Shown(string objectName)
    {
        return GameObject.Find(objectName) != null;
    }

    protected string Printed
    {
        get { return output.ToString(); }
    }
}
