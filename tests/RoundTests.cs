/*
 * Plays rounds through the example host and checks what the test expects of each phase. The phases
 * are the start and the ready state, flapping and landing, goals and stars, crash, result and
 * trophy, revival by spent stars, obstacles coming round, saved values, retry and the scrolling
 * background. Times come from wait commands at 0.02 s a frame, so each check lands on a known
 * frame count after its command.
 */
using UnityEngine;
using Xunit;

public class RoundTests {
    /// <summary>
    /// OnClick runs onClick only while the UIButton is enabled, so a disabled one ignores clicks.
    /// </summary>
    static bool Unlocked(string path) => Session.Get<UIButton>(path).enabled;

    [Fact]
    public void PlayLocksButtonsClosesCurtainThenShowsHelpAndOpensIt() {
        var session = new Session();
        // The second click comes one frame after the first.
        session.Play("click Play", "click Play");
        Assert.False(Unlocked("TitleContainer/Play") || Unlocked("GameOverUIContainer/Retry"));
        // Split gives one more piece than there are matches, so a result of 1 means the double
        // click started one round only.
        Assert.Equal(1, session.Play("wait 0.5").Split("StartGame()").Length - 1);
        Assert.False(Session.Shown("TitleContainer"));
        Assert.True(Session.Shown("HelpContainer"));
        Assert.Equal(new Vector3(-100, -280, 0), Session.At("Bird").localPosition);
        session.Play("wait 0.5");
        Assert.Equal(1000, Session.At("CurtainContainer").localPosition.y);
        Assert.True(Unlocked("GameOverUIContainer/Retry"));
        Assert.Equal(GameControl.STATE_READY, Session.Game.state);
    }

    [Fact]
    public void FirstTapStartsPlayOnlyOnceReady() {
        var session = new Session();
        session.Play("tap");
        Assert.Equal(GameControl.STATE_NONE, Session.Game.state);
        session.Start();
        Assert.Equal((GameControl.STATE_PLAYING, BirdControl.STATE_WALK), (Session.Game.state, Session.Bird.state));
        Assert.False(Session.Shown("TalkContainer") || Session.Shown("HelpContainer"));
        Assert.True(Session.Shown("ScoreContainer/Score"));
        Assert.Equal("0", Session.Text("ScoreContainer/Score"));
        float x = Session.At("obstacle1").localPosition.x;
        session.Play("wait 1");
        // The obstacle moves 200 units in 50 frames, that is 4 a frame, checked to one decimal
        // place.
        Assert.Equal(x - 200, Session.At("obstacle1").localPosition.x, 1);
    }

    [Fact]
    public void TapFlapsUpThenFloatsRunsOnTheGroundAndFallsOnceDead() {
        var session = new Session();
        session.Start();
        session.Play("wait 0.1");
        Assert.True(Session.At("Bird").localPosition.y > -280);
        string Animation() => Session.Get<UISpriteAnimation>("Bird/body").namePrefix;
        Assert.Equal("floating_", Animation());
        session.Play("tap");
        Assert.Equal("jumping_", Animation());
        session.Play("wait 2");
        // After two seconds the bird has come down onto a solid box and rests at y -280.
        Assert.Equal(("run_", -280f), (Animation(), Session.At("Bird").localPosition.y));
        session.Play("touch obstacle1/top");
        Assert.Equal("falling_", Animation());
    }

    [Fact]
    public void GoalsScoreOnceUntilTheirObstacleComesRound() {
        var session = new Session();
        session.Start();
        // The first goal disables its collider, so the repeat touch is refused. Two goals count: 0
        // + 1 + 1 = 2.
        var printed = session.Play("touch obstacle1/goal", "touch obstacle1/goal", "touch obstacle2/goal");
        Assert.Equal("2", Session.Text("ScoreContainer/Score"));
        Assert.Contains("sound: coin", printed);
        Assert.Contains("no contact with obstacle1/goal", printed);
    }

    [Fact]
    public void StarsAddTheirValueOnceAndHide() {
        var session = new Session();
        session.Start();
        // The star counter ends at 6. Star2 counts for 5 (see the saved-values test) and star1 for
        // the remaining 1, and the repeat star2 adds nothing.
        var printed = session.Play("touch obstacle1/StarContainer/star1", "touch obstacle2/StarContainer/star2",
            "touch obstacle2/StarContainer/star2");
        Assert.Equal("6", Session.Text("StarCounter"));
        Assert.Contains("sound: star", printed);
        Assert.False(Session.Get<UISprite>("obstacle2/StarContainer/star2").enabled);
    }

    [Fact]
    public void GoalsAndStarsCountOnlyWhileTheBirdWalks() {
        var session = new Session("StarScore=1000");
        // Goal and star touches before the tap start nothing. The crash with 1000 stars revives
        // the bird and spends all 1000, so the counter ends at 0. After the crash the goal still
        // counts nothing and stays enabled.
        session.Play("click Play", "wait 1", "touch obstacle1/goal", "touch obstacle1/StarContainer/star1", "tap",
            "touch obstacle1/top", "touch obstacle2/goal", "touch obstacle2/StarContainer/star1");
        Assert.Equal(BirdControl.STATE_ANGLE, Session.Bird.state);
        Assert.Equal(("0", "0"), (Session.Text("ScoreContainer/Score"), Session.Text("StarCounter")));
        Assert.True(Session.Get<Collider2D>("obstacle2/goal").enabled);
    }

    [Fact]
    public void CrashWithoutStarsEndsTheRoundAndSlidesInTheResult() {
        var session = new Session("bestScore=1 StarScore=3");
        session.Start();
        session.Goals(2);
        // Star1 raises 3 to 4, still short of the 1000 a revive costs, so the bird dies with 2
        // goals against an old best of 1.
        var printed = session.Play("touch obstacle1/StarContainer/star1", "touch obstacle1/top");
        Assert.Contains("sound: die", printed);
        Assert.InRange(Session.Get<UISprite>("ShockPanel").alpha, 0.8f, 1);
        Assert.Equal((GameControl.STATE_GAMEOVER, BirdControl.STATE_DIE), (Session.Game.state, Session.Bird.state));
        Assert.False(Session.Shown("Bird/ring"));
        Assert.Equal(("2", "2"), (Session.Text("GameOverUIContainer/RecordScore"), Session.Text("BestScore")));
        Assert.True(Session.Get<UISprite>("GameOverUIContainer/NewScoreMedal").enabled);
        // The checks below fall at 2.4, 2.5, 3.0 and 3.5 seconds after the crash, tracing the
        // order in which the result screen slides in.
        session.Play("wait 2.4");
        Assert.Equal((0f, false), (Session.Get<UISprite>("ShockPanel").alpha, Session.Get<TweenAlpha>("ShockPanel").enabled));
        Assert.True(Session.Shown("ScoreContainer"));
        session.Play("wait 0.1");
        Assert.False(Session.Shown("ScoreContainer"));
        Assert.True(Session.Shown("TalkContainer"));
        session.Play("wait 0.5");
        Assert.Equal(0, Session.At("GameOverUIContainer").localPosition.y);
        session.Play("wait 0.5");
        Assert.Equal(-200, Session.At("HiyoringContainer").localPosition.x);
    }

    /// <summary>
    /// The trophy depends on goals minus the old best. Gains of 8, 7, 4 and 3 give gold, silver,
    /// silver and bronze. A gain of 0 gives no trophy and no medal.
    /// </summary>
    [Theory]
    [InlineData(0, 8, "trophy_gold")]
    [InlineData(0, 7, "trophy_silver")]
    [InlineData(1, 5, "trophy_silver")]
    [InlineData(0, 3, "trophy_bronze")]
    [InlineData(2, 2, null)]
    public void TrophyRewardsTheGainOverTheOldBest(int best, int goals, string trophy) {
        var session = new Session("bestScore=" + best);
        session.Start();
        session.Goals(goals);
        session.Play("touch obstacle1/top");
        var reward = Session.Get<UISprite>("GameOverUIContainer/TrophyReward");
        Assert.Equal(trophy, reward.enabled ? reward.spriteName : null);
        Assert.Equal(trophy != null, Session.Get<UISprite>("GameOverUIContainer/NewScoreMedal").enabled);
        Assert.Equal(System.Math.Max(best, goals).ToString(), Session.Text("BestScore"));
    }

    [Theory]
    [InlineData(999, BirdControl.STATE_DIE, "999")]
    [InlineData(1000, BirdControl.STATE_ANGLE, "0")]
    public void ACrashRevivesOnlyWithTheReviveCostInStars(int stars, int state, string left) {
        var session = new Session("StarScore=" + stars);
        session.Start();
        session.Play("touch obstacle1/top");
        Assert.Equal((state, left), (Session.Bird.state, Session.Text("StarCounter")));
    }

    [Fact]
    public void CrashWithStarsSpendsThemAndTinkerBellRevivesTheBird() {
        var session = new Session("StarScore=1200");
        session.Start();
        var printed = session.Play("touch obstacle1/top", "wait 0.1");
        Assert.Contains("sound: scream", printed);
        Assert.Contains("TinkerBell sparkles", printed);
        Assert.True(Session.Get<TweenAlpha>("Bird/body").enabled);
        Assert.True(Session.At("Bird/ring").localPosition.y > 30);
        // While reviving, the bird survives the touch on obstacle2's top, and a tap still lifts
        // it.
        session.Play("touch obstacle2/top", "tap", "wait 0.1");
        Assert.Equal(BirdControl.STATE_ANGLE, Session.Bird.state);
        Assert.True(Session.At("Bird").localPosition.y > -280);
        // At 1.5 s TinkerBell rides under the Bird; by 2.1 s the bird walks again at full alpha,
        // and TinkerBell is back under UI Root.
        session.Play("wait 1.4");
        string TinkerBellParent() => GameObject.FindWithTag("TinkerBell").transform.parent.gameObject.name;
        Assert.Equal("Bird", TinkerBellParent());
        session.Play("wait 0.6");
        Assert.Equal(BirdControl.STATE_WALK, Session.Bird.state);
        Assert.Equal(1, Session.Get<UISprite>("Bird/body").alpha);
        Assert.Equal(GameControl.STATE_PLAYING, Session.Game.state);
        Assert.Equal("UI Root", TinkerBellParent());
        session.Play("wait 0.3");
        Assert.Equal(30, Session.At("Bird/ring").localPosition.y);
    }

    [Fact]
    public void ObstaclesComeRoundWithGoalStarsAndNewHeightAndStopAfterGameOver() {
        var session = new Session();
        session.Start();
        session.Play("touch obstacle1/goal", "touch obstacle1/StarContainer/star1");
        // Each 4.5 s lap brings obstacle1 round to a new height, which must stay between -290 and
        // 319.
        for (int lap = 0; lap < 5; lap++) {
            session.Play("wait 4.5");
            float y = Session.At("obstacle1").localPosition.y;
            Assert.InRange(y, -290, 319);
        }
        // The goal and star1 touched before the laps are enabled again after coming round.
        Assert.True(Session.Get<Collider2D>("obstacle1/goal").enabled);
        Assert.True(Session.Get<UISprite>("obstacle1/StarContainer/star1").enabled);
        // After a crash and 4.6 s, a further second leaves obstacle1 where it was.
        session.Play("touch obstacle1/top", "wait 4.6");
        float x = Session.At("obstacle1").localPosition.x;
        session.Play("wait 1");
        Assert.Equal(x, Session.At("obstacle1").localPosition.x);
    }

    [Fact]
    public void BestScoreAndStarsAreReadBackAtTheNextBoot() {
        var session = new Session();
        session.Start();
        session.Play("touch obstacle1/goal", "touch obstacle1/StarContainer/star2", "touch obstacle1/top");
        // The new session is made only to boot from the saved file. One goal and star2's 5 come
        // back as the best and the star count.
        new Session(prefsFile: session.prefs);
        Assert.Equal(("1", "5"), (Session.Text("BestScore"), Session.Text("StarCounter")));
    }

    [Fact]
    public void RetryRespawnsTheBirdResetsObstaclesAndStartsANewRound() {
        var session = new Session();
        session.Start();
        session.Play("tap", "touch obstacle1/top", "wait 7", "click Retry");
        Assert.Equal(BirdControl.STATE_READY, Session.Bird.state);
        Assert.Equal(new Vector3(-100, -280, 0), Session.At("Bird").localPosition);
        Assert.Equal(900, Session.At("obstacle2").localPosition.x);
        session.Play("wait 1");
        Assert.Equal(GameControl.STATE_READY, Session.Game.state);
        Assert.Equal(-1000, Session.At("GameOverUIContainer").localPosition.y);
        Assert.True(Session.Shown("Bird/ring") && Session.Shown("HelpContainer"));
        // Retry also puts the bird back at its start after ten taps have lifted it high.
        session.Play("tap", "tap", "tap", "tap", "tap", "tap", "tap", "tap", "tap", "tap", "touch obstacle1/top", "wait 3.5", "click Retry", "wait 0.2");
        Assert.Equal(new Vector3(-100, -280, 0), Session.At("Bird").localPosition);
    }

    [Fact]
    public void BackgroundScrollsLeftAndWrapsRound() {
        var session = new Session();
        session.Play("wait 5.9");
        // The background is read at 5.9 s to whole units and again 0.2 s later, after it has
        // wrapped round to the right.
        Assert.Equal(-354, Session.At("background").localPosition.x, 0);
        session.Play("wait 0.2");
        Assert.InRange(Session.At("background").localPosition.x, 350, 359);
    }
}
