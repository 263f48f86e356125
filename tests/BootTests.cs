/*
 * Boots a game from saved values and checks the first screen. The saved best, star count and
 * volume are read back and shown. The result medals are hidden, while the title story and the talk
 * are up. The ads and music start, and the bird waits in its ready state.
 */
using UnityEngine;
using Xunit;

public class BootTests {
    [Fact]
    public void BootReadsSavedValuesHidesResultsAndStartsAdsAndMusic() {
        var session = new Session("bestScore=7 StarScore=12 vol=0.5 volDir=backward");
        var printed = session.Play();
        Assert.Equal(("1.0", "7", "12"), (Session.Text("Version"), Session.Text("BestScore"), Session.Text("StarCounter")));
        Assert.False(Session.Get<UISprite>("GameOverUIContainer/NewScoreMedal").enabled);
        Assert.False(Session.Get<UISprite>("GameOverUIContainer/TrophyReward").enabled);
        Assert.False(Session.Shown("HelpContainer") || Session.Shown("ScoreContainer"));
        Assert.True(Session.Shown("TitleContainer/story") && Session.Shown("TalkContainer"));
        Assert.Equal("obs_E", Session.Get<UISprite>("obstacle2/bottom").spriteName);
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Equal("btn_vol_50", Session.Get<UISprite>("VolButton").spriteName);
        Assert.Contains("banner ad shown", printed);
        Assert.Contains("interstitial ad loaded", printed);
        Assert.Contains("music: bgm", printed);
        Assert.Equal(BirdControl.STATE_READY, Session.Bird.state);
        // A wait with no number, or with 1,5 that the invariant culture rejects, gets the help
        // text instead of frames.
        Assert.Contains("commands:", session.Play("wait", "wait 1,5"));
    }
}
