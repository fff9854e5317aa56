// Stand-in for the Google Play Games sign-in service: the local user signs in under this machine's
// user name, and each leaderboard keeps its best reported score.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
    public class PlayGamesPlatform {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

        public ILocalUser localUser { get; } = new LocalUser();

        public void ReportScore(long score, string leaderboardId, Action<bool> callback) {
            bestScores[leaderboardId] = Math.Max(score, bestScores.GetValueOrDefault(leaderboardId, long.MinValue));
            callback(true);
        }

        public void ShowLeaderboardUI() {
            foreach (KeyValuePair<string, long> board in bestScores) Console.WriteLine("Leaderboard " + board.Key + ": " + board.Value);
        }

        class LocalUser : ILocalUser {
            public bool authenticated { get; private set; }
            public string userName { get; private set; }

            public void Authenticate(Action<bool> callback) {
                authenticated = true;
                userName = Environment.UserName;
                callback(true);
            }
        }
    }
}

// Leaderboard's usings name these namespaces; a namespace with no type does not reach another assembly.
namespace GooglePlayGames.BasicApi { static class Namespace { } }
namespace GooglePlayGames.BasicApi.SavedGame { static class Namespace { } }
