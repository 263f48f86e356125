/*
 * Drives the menu buttons and checks what each one leaves behind. The volume button steps and
 * turns at both ends and is saved. The story fades away in two clicks. The leaderboard signs in
 * once, and rate opens the store page. The interstitial ad shows and reloads between rounds, and
 * the back key tears the ads down and quits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
    [Fact]
    public void VolumeTurnsAtBothEndsAndIsReadBackAtTheNextBoot() {
        var session = new Session();
        // Select is lazy, so each click runs only when Assert.Equal walks the sequence, and the
        // sprite check runs right after its own click.
        var volumes = Enumerable.Range(0, 10).Select(_ => {
            session.Play("click VolButton");
            Assert.Equal("btn_vol_" + (int)(AudioListener.volume * 100), Session.Get<UIButton>("VolButton").normalSprite);
            return AudioListener.volume;
        });
        // Steps are 0.25. The volume falls to 0, rises to 1, then falls again, so ten clicks end
        // at 0.5 heading down.
        Assert.Equal(new[] { .75f, .5f, .25f, 0, .25f, .5f, .75f, 1, .75f, .5f }, volumes);
        // A fresh boot on the same prefs file goes from 0.5 down to 0.25, which shows the
        // direction was saved along with the level.
        new Session(prefsFile: session.prefs).Play("click VolButton");
        Assert.Equal(.25f, AudioListener.volume);
        Assert.Equal("btn_vol_25", Session.Get<UISprite>("VolButton").spriteName);
    }

    [Fact]
    public void StoryFadesOnceAndIsRemoved() {
        var session = new Session();
        session.Play("click story", "wait 0.5");
        Assert.False(Session.Get<UIButton>("TitleContainer/story").enabled);
        // Half a second in, the alpha sits near the middle of its fade.
        Assert.InRange(Session.Get<UISprite>("TitleContainer/story").alpha, 0.4f, 0.6f);
        session.Play("click story", "wait 0.5");
        Assert.False(Session.Shown("TitleContainer/story"));
        Assert.Contains("no button story", session.Play("click story"));
    }

    [Fact]
    public void LeaderboardSignsInOnlyTheFirstTime() {
        var session = new Session("bestScore=9");
        var first = session.Play("click Rank");
        Assert.Contains("signed in", first);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 9", first);
        var second = session.Play("click Rank");
        Assert.DoesNotContain("signed in", second);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 9, 9", second);
    }

    [Fact]
    public void RateOpensTheStorePage() {
        Assert.Contains("open http://play.google.com/store/apps/details?id=com.pellavan.game.cheepcheep",
            new Session().Play("click Rate"));
    }

    // The draw is 94 in the third round, and 98 in the fifth: the first three rounds show no ad.
    [Fact]
    public void InterstitialShowsFromTheFourthRoundWhenTheCurtainHasClosedThenReloadsAndOpensIt() {
        var session = new Session();
        string button = "Play", printed;
        // Four rounds are played, the first from Play and the rest from Retry. Each is started by
        // a tap and ended by a crash on the top of obstacle1.
        for (int round = 1; round < 5; round++, button = "Retry") {
            Assert.DoesNotContain("interstitial ad shown", session.Play("click " + button, "wait 0.6"));
            session.Play("wait 0.5", "tap", "touch obstacle1/top", "wait 3");
        }
        printed = session.Play("click Retry", "wait 0.6");
        Assert.Contains("interstitial ad shown", printed);
        // Searching only after "ad closed" proves the ad is loaded again after it has closed.
        Assert.Contains("interstitial ad loaded", printed.Substring(printed.IndexOf("ad closed")));
        Assert.True(Session.Get<UIButton>("GameOverUIContainer/Retry").enabled);
        session.Play("wait 0.5");
        // A curtain back at y 1000 means it has opened.
        Assert.Equal(1000, Session.At("CurtainContainer").localPosition.y);
        Assert.Equal(GameControl.STATE_READY, Session.Game.state);
    }

    [Fact]
    public void BackKeyDestroysTheAdsAndQuits() {
        var session = new Session();
        // Run returns false once the game has quit.
        Assert.False(Program.Run("esc"));
        var printed = session.Play();
        Assert.Contains("banner ad destroyed", printed);
        Assert.Contains("interstitial ad destroyed", printed);
        Assert.Contains("the game quits", printed);
    }
}
