using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A player's session through the example host, with a PlayerPrefs file of its own.
public class Session {
    readonly StringWriter output = new StringWriter();
    public readonly string prefs;

    public Session(string savedPrefs = "", string prefsFile = null) {
        // Console output is process-wide, which is why test parallelization is disabled for the
        // assembly.
        Console.SetOut(output);
        prefs = prefsFile ?? Path.GetTempFileName();
        // Spaces in savedPrefs become newlines, so several saved lines fit in one argument. A
        // given prefsFile is left untouched, so a later session can reuse an earlier one's prefs.
        if (prefsFile == null) File.WriteAllText(prefs, savedPrefs.Replace(' ', '\n'));
        PlayerPrefs.path = prefs;
        Scene.Load();
    }

    // Plays the commands and returns all that was printed since the last call.
    public string Play(params string[] commands) {
        foreach (var command in commands) Program.Run(command);
        var printed = output.ToString();
        // Clearing here limits the next Play to its own output.
        output.GetStringBuilder().Clear();
        return printed;
    }

    // Starts a round and takes the first tap.
    public string Start() => Play("click Play", "wait 1", "tap");

    // Scores n goals at obstacle1, waiting for it to come round after each.
    public void Goals(int n) {
        for (int i = 0; i < n; i++) Play("touch obstacle1/goal", "wait 4.6");
    }

    public static Transform At(string path) => GameObject.Find("UI Root").transform.Find(path);
    public static T Get<T>(string path) => At(path).GetComponent<T>();
    public static string Text(string path) => Get<UILabel>(path).text;
    public static bool Shown(string path) => At(path).gameObject.activeInHierarchy;
    public static GameControl Game => Get<GameControl>("GameController");
    public static BirdControl Bird => Get<BirdControl>("Bird");
}
