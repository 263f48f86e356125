// The example host: Unity's part. It loads the scene, runs the frame loop at 50 frames a game second and
// turns commands typed one a line into clicks, taps, keys and contacts, each followed by one frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {
    static readonly string[] gameStates = { "STATE_NONE", "STATE_READY", "STATE_PLAYING", "STATE_GAMEOVER" };
    static readonly string[] birdStates = { "STATE_READY", "STATE_WALK", "STATE_ANGLE", "STATE_DIE" };

    public static void Main() {
        Scene.Load();
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
    }

    // Carries out one command; false once the game has quit.
    public static bool Run(string command) {
        // Only the first space splits, so a name or path after the command may hold spaces; an
        // empty line gives the help text.
        var words = command.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        int frames = 1;
        switch (words[0]) {
            case "click":
                var button = GameObject.Find(argument);
                // This is the world height, so a button whose container has slid beyond 640 either
                // way, as a result panel at -1000 has, counts as not on screen.
                if (button == null || Math.Abs(button.transform.position.y) > 640) Console.WriteLine("no button " + argument + " on screen");
                else button.SendMessage("OnClick");
                break;
            case "tap": Input.mouseButton = true; break;
            case "esc": Input.key = KeyCode.Escape; break;
            case "touch": Touch(argument); break;
            case "wait":
                // The number is read in the invariant culture, so "wait 1,5" is no number and
                // prints the help.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) goto default;
                // At 0.02 s a frame, "wait 0.5" runs 25 frames; zero or negative seconds run none.
                frames = (int)Math.Round(seconds / Time.deltaTime);
                break;
            case "show": Show(); break;
            default: Console.WriteLine("commands: click NAME, tap, esc, touch PATH, wait SECONDS, show"); break;
        }
        // Other commands, help included, run one frame, so a tap or key set above is seen in
        // exactly that frame; a quit ends the loop at once.
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
        return !Engine.quit;
    }

    // A contact as Unity's physics reports it, between the bird and the object at the path under UI Root.
    static void Touch(string path) {
        var bird = GameObject.FindWithTag("Player").GetComponent<Collider2D>();
        var other = GameObject.Find("UI Root").transform.Find(path)?.GetComponent<Collider2D>();
        // A disabled or hidden collider gives no contact, so a goal that has already scored cannot
        // score again.
        if (other == null || !other.enabled || !other.gameObject.activeInHierarchy) {
            Console.WriteLine("no contact with " + path);
            return;
        }
        bird.gameObject.SendMessage("OnTriggerEnter2D", other);
        other.gameObject.SendMessage("OnTriggerEnter2D", bird);
    }

    static void Show() {
        foreach (var label in Scene.labels)
            Console.WriteLine(label.gameObject.name + ": " + label.text + (label.gameObject.activeInHierarchy ? "" : " (hidden)"));
        var game = GameObject.FindWithTag("GameController").GetComponent<GameControl>();
        var bird = GameObject.FindWithTag("Player").GetComponent<BirdControl>();
        var trophy = GameObject.Find("TrophyReward").GetComponent<UISprite>();
        // The names are indexed by state value, so each state must be 0 to 3.
        Console.WriteLine("game " + gameStates[game.state] + ", bird " + birdStates[bird.state] + " "
            + bird.transform.Find("body").GetComponent<UISpriteAnimation>().namePrefix
            + ", trophy " + (trophy.enabled ? trophy.spriteName : "none")
            + ", volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
        var shown = new List<string>();
        foreach (Transform child in GameObject.Find("UI Root").transform)
            if (child.gameObject.activeSelf && child.gameObject.name.EndsWith("Container")) shown.Add(child.gameObject.name);
        Console.WriteLine("shown: " + string.Join(", ", shown));
        foreach (var name in new[] { "obstacle1", "obstacle2", "background", "Bird" }) {
            var at = GameObject.Find(name).transform.localPosition;
            Console.Write(name + " at " + at.x + ", " + at.y + "; ");
        }
        Console.WriteLine();
    }
}
