/*
 * Publishes its Android leaderboard id through a static field in Awake, so other code can read it
 * without a reference; the iOS id is kept but not copied.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

public class LeaderboardIds : MonoBehaviour {

    public string iosLeaderbaordId = string.Empty;
    public string androidLeaderdId = string.Empty;

    public static string staticLeaderboardId= string.Empty;

	// Use this for initialization
	void Awake () {
        staticLeaderboardId = androidLeaderdId;
	}

}
