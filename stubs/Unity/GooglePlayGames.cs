// Stand-in for the Google Play Games plug-in's leaderboard screen: it prints the board's id and the
// scores reported to it through Social.ReportScore.
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void ShowLeaderboardUI(string board)
        {
            List<long> scores;
            Social.scores.TryGetValue(board ?? "", out scores);
            Debug.Log("[Leaderboard " + board + ": " + (scores == null ? "no scores" : string.Join(", ", scores)) + "]");
        }
    }
}
