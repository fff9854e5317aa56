/*
 * Keeps one leaderboard helper alive across scene loads and copies the Android leaderboard ids
 * into static fields for other code to read. At start it signs the player into Google Play Games.
 * Score reporting and the leaderboard screen are offered only while a user is signed in.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

public class Leaderboard : MonoBehaviour {

	public static Leaderboard instance;

    public string iosLeaderbaordIdForScore = string.Empty;
    public string androidLeaderdIdForScore = string.Empty;

    public string iosLeaderbaordIdForLevels = string.Empty;
    public string androidLeaderdIdForLevels = string.Empty;

    public string iosLeaderbaordIdForMultiplier = string.Empty;
    public string androidLeaderdIdForMultiplier = string.Empty;

    public static string staticLeaderboardIdForScore = string.Empty;
    public static string staticLeaderboardIdForLevels = string.Empty;
    public static string staticLeaderboardIdForMultiplier = string.Empty;

    /// <summary>
    /// Destroy takes effect only at the end of the frame, so a duplicate still runs the copies
    /// below and overwrites the static ids with its own Android values.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }



            staticLeaderboardIdForScore = androidLeaderdIdForScore;

        staticLeaderboardIdForLevels = androidLeaderdIdForLevels;

        staticLeaderboardIdForMultiplier = androidLeaderdIdForMultiplier;

    }

    void Start()
    {


        // Signs in only when not already authenticated; the result arrives later in the callback
        // and is only logged.
        if (!PlayGamesPlatform.Instance.localUser.authenticated) { 
        PlayGamesPlatform.Instance.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("We're signed in! Welcome " + PlayGamesPlatform.Instance.localUser.userName);
                   
            }
            else
            {
                Debug.Log("Game services Sign-in Failure");
                   
            }
        });

        } else {
            Debug.Log("You're already signed in.");
        }





    }


    /// <summary>
    /// Static, so callers need no instance. The int score is widened to the long that ReportScore
    /// takes; when no user is signed in, nothing is sent or logged.
    /// </summary>
    public static void reportScore(int score, string leaderboardId)
    {
        long myScore = score;

        if (PlayGamesPlatform.Instance.localUser.authenticated) { 
        PlayGamesPlatform.Instance.ReportScore(myScore, leaderboardId , (bool success) =>
        {

            if (success)
            {
                Debug.Log("Score Posted to LeaderBoard");
            }
            else
            {
                Debug.Log("Score posting failed");
            }
        });
        }

    }

    /// <summary>
    /// Opens the Play Games leaderboard screen for a signed-in user; otherwise the call does
    /// nothing.
    /// </summary>
    public void showLeaderboard()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated) { 
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
    }


}
