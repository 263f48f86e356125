// The example host's scene: creates in code the objects, components, inspector values and wiring that
// Cheep Cheep's Unity scene holds, under "UI Root", then has the engine load them. No scene file is written.
using System.Collections.Generic;
using UnityEngine;

public static class Scene {
    /// <summary>
    /// Each label that Label makes is appended here in creation order, and Load empties the list
    /// before rebuilding.
    /// </summary>
    public static readonly List<UILabel> labels = new List<UILabel>();
    static Transform root;

    /// <summary>
    /// A null parent falls back to root, and x and y are local to that parent with z always 0. For
    /// example, Make("ground", y: -330) sits at (0, -330, 0) under UI Root.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", Transform parent = null, float x = 0, float y = 0) {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent ?? root;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static void Label(string name, string tag, Transform parent = null) => labels.Add(Make(name, tag, parent).AddComponent<UILabel>());

    /// <summary>
    /// Each method name becomes one EventDelegate on target, run in the order given. Retry, for
    /// instance, runs ResetGame and then StartGame.
    /// </summary>
    static void Button(GameObject go, MonoBehaviour target, params string[] methods) {
        var button = go.AddComponent<UIButton>();
        foreach (var method in methods) button.onClick.Add(new EventDelegate(target, method));
    }

    // A tween as the scene has it: off until a script plays it.
    static T Tween<T>(GameObject go, float duration, MonoBehaviour target = null, string onFinished = null) where T : UITweener, new() {
        var tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.enabled = false;
        // A callback is wired only when a method name is given, so tweens without one finish
        // silently.
        if (onFinished != null) tween.onFinished.Add(new EventDelegate(target, onFinished));
        return tween;
    }

    static void Slide(GameObject go, float duration, Vector3 from, Vector3 to) {
        var tween = Tween<TweenPosition>(go, duration);
        tween.from = from;
        tween.to = to;
        // Placing the object at from makes it start where the tween's factor 0 would put it,
        // before the tween is ever played.
        go.transform.localPosition = from;
    }

    /// <summary>
    /// The clip carries only a name, enough for scripts to tell the sounds apart.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    public static void Load() {
        // Engine.Clear and labels.Clear come first, so calling Load again rebuilds the scene
        // instead of adding a second copy.
        Engine.Clear();
        labels.Clear();
        // root must be set before any Make call, because Make parents every object given no parent
        // to it.
        root = new GameObject("UI Root").transform;

        var controller = Make("GameController", "GameController");
        var game = controller.AddComponent<GameControl>();
        game.GAME_VERSION = "1.0";
        controller.AddComponent<AudioSource>().clip = Clip("bgm");

        Label("Version", "Version");
        Label("BestScore", "BestScore");
        Label("StarCounter", "StarCounter");
        var volume = Make("VolButton", "VolButton");
        volume.AddComponent<UISprite>();
        Button(volume, game, "ChangeSoundVolumne");

        var shock = Make("ShockPanel", "ShockPanel");
        shock.AddComponent<UISprite>().alpha = 0;
        // TweenAlpha's from defaults to 1, so when played the panel flashes fully visible and
        // fades to 0 over 0.2 s, then ResetShockPanel runs.
        Tween<TweenAlpha>(shock, 0.2f, game, "ResetShockPanel").to = 0;

        Make("background").AddComponent<SimpleScroller>().moveSpeed = 60;
        Make("ground", y: -330).AddComponent<BoxCollider2D>().size = new Vector2(720, 100);
        Make("HeroPlacer", "HeroPlacer", x: -100, y: -280);
        Make("ObstacleStartPoint", x: 450);
        for (int i = 1; i <= 2; i++) {
            // With i at 1 and 2, the two obstacles start at x 450 and 900.
            var obstacle = Make("obstacle" + i, "ObstacleContainer", x: 450 * i);
            obstacle.AddComponent<Obstacle>().moveSpeed = 200;
            Make("goal", "ScoreZone", obstacle.transform).AddComponent<BoxCollider2D>().isTrigger = true;
            foreach (var (part, y) in new[] { ("top", 400f), ("bottom", -400f) }) {
                // The top pillar sits 400 above its obstacle's origin and the bottom one 400 below
                // it.
                var pillar = Make(part, "Obstacle", obstacle.transform, y: y);
                pillar.AddComponent<UISprite>();
                pillar.AddComponent<BoxCollider2D>().isTrigger = true;
            }
            var stars = Make("StarContainer", parent: obstacle.transform);
            for (int s = 1; s <= 2; s++) {
                // The stars sit 60 and 120 above their container, worth 1 and 5 respectively.
                var star = Make("star" + s, parent: stars.transform, y: 60 * s);
                var control = star.AddComponent<StarControl>();
                control.value = s == 1 ? 1 : 5;
                control.snd = Clip("star");
                star.AddComponent<CircleCollider2D>().isTrigger = true;
                star.AddComponent<UISprite>();
                star.AddComponent<AudioSource>();
            }
        }

        var bird = Make("Bird", "Player", x: -100, y: -280);
        var birdControl = bird.AddComponent<BirdControl>();
        birdControl.jumpForce = 20000;
        birdControl.screamSnd = Clip("scream");
        birdControl.dieSnd = Clip("die");
        birdControl.coinSnd = Clip("coin");
        bird.AddComponent<Rigidbody2D>().gravityScale = 100;
        bird.AddComponent<CircleCollider2D>();
        bird.AddComponent<AudioSource>();
        var body = Make("body", parent: bird.transform);
        body.AddComponent<UISprite>();
        body.AddComponent<UISpriteAnimation>().namePrefix = "run_";
        // From the default 1 to 0.2, this blink turns round every 0.1 s as a PingPong tween, so it
        // never finishes on its own.
        var blink = Tween<TweenAlpha>(body, 0.1f);
        blink.to = 0.2f;
        blink.style = UITweener.Style.PingPong;
        // The ring starts 30 above the bird's origin and, when played, rises to 90 over 0.3 s.
        Slide(Make("ring", parent: bird.transform), 0.3f, new Vector3(0, 30, 0), new Vector3(0, 90, 0));

        var home = Make("TinkerBellHome", x: 300, y: 400);
        var tinkerBell = Make("TinkerBell", "TinkerBell", x: 300, y: 400);
        tinkerBell.AddComponent<ParticleSystem>();
        // Once played, TinkerBell moves from her home to the bird's position over 1 s. At the end
        // she becomes the bird's child and ReviveHero runs.
        var flight = Tween<TweenTransform>(tinkerBell, 1, game, "ReviveHero");
        flight.from = home.transform;
        flight.to = bird.transform;
        flight.parentWhenFinished = true;

        var title = Make("TitleContainer", "TitleContainer");
        var story = Make("story", parent: title.transform);
        story.AddComponent<UISprite>();
        Button(story, game, "OnClickStory");
        // When played, the story fades from 1 to 0 over 1 s, and then RemoveStory runs.
        Tween<TweenAlpha>(story, 1, game, "RemoveStory").to = 0;
        Button(Make("Play", "TitleButton", title.transform), game, "StartGame");
        Button(Make("Rank", "TitleButton", title.transform), game, "openLeaderboard");
        Button(Make("Rate", "TitleButton", title.transform), game, "openRate");

        Make("HelpContainer", "HelpContainer");
        Label("Score", "Score", Make("ScoreContainer", "ScoreContainer").transform);
        Make("TalkContainer", "TalkContainer");

        var result = Make("GameOverUIContainer", "GameOverUIContainer");
        // The result panel starts 1000 below the centre and, when played, slides up to it in 0.5
        // s.
        Slide(result, 0.5f, new Vector3(0, -1000, 0), new Vector3());
        Label("RecordScore", "RecordScore", result.transform);
        Make("NewScoreMedal", "NewScoreMedal", result.transform).AddComponent<UISprite>();
        Make("TrophyReward", "TrophyReward", result.transform).AddComponent<UISprite>();
        Button(Make("Retry", "TitleButton", result.transform), game, "ResetGame", "StartGame");
        Slide(Make("HiyoringContainer", "HiyoringContainer"), 0.5f, new Vector3(-600, 0, 0), new Vector3(-200, 0, 0));
        Slide(Make("CurtainContainer", "CurtainContainer"), 0.5f, new Vector3(0, 1000, 0), new Vector3());

        // Engine.Load runs only after every object and component above exists.
        Engine.Load();
    }
}
