// Stand-in for the Google Play Games plug-in: no account service, so signing in succeeds; the scores
// reported are kept in memory, and the leaderboard is printed with them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
    public static bool DebugLogEnabled;
    public static PlayGamesPlatform Instance { get; private set; }
    readonly List<(string board, long score)> scores = new List<(string, long)>();

    public bool authenticated { get; private set; }
    public ILocalUser localUser => this;

    public static void Activate() => Social.Active = Instance = new PlayGamesPlatform();

    public void Authenticate(Action<bool> callback) {
        authenticated = true;
        Console.WriteLine("signed in to Google Play Games");
        callback(true);
    }

    public void ReportScore(long score, string board, Action<bool> callback) {
        if (authenticated) scores.Add((board, score));
        callback(authenticated);
    }

    public void ShowLeaderboardUI(string board) =>
        Console.WriteLine("leaderboard " + board + ": " + string.Join(", ", scores.Where(s => s.board == board).Select(s => s.score)));
}
}
