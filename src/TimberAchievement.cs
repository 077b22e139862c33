/*
 * Connects to Google Play Games and reports achievements and leaderboard scores. Awake activates
 * the platform, which the increment path relies on when it casts Social.Active. UnlockAchievement
 * reports at once when the device is online and signed in, and otherwise appends the unlock to a
 * PlayerPrefs queue; Update replays and clears that queue once both conditions hold again. Log
 * signs in on demand and opens a Play Games screen.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
public class TimberAchievement : MonoBehaviour
{
    /// <summary>
    /// Indexed by leaderboard type minus one, so it needs three entries for types 1 to 3.
    /// </summary>
    public string[] leaderboard;
	void Awake () {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
	}
	void Start () {
        
	}
    public void Log(int type) {
        if (!Social.localUser.authenticated) {
            // The requested screen opens only from this callback, so a user who is already signed
            // in skips it.
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    if (type == 1)
                    {
                        Social.ShowLeaderboardUI();
                    }
                    if (type == 2)
                    {
                        Social.ShowAchievementsUI();
                    }
                    Debug.Log("Login Google Play Services Sucessed");
                }
                else {
                    Debug.Log("Login Google Play Services Failed");
                }
            });
        }
        if (!PlayerPrefs.HasKey("GoogleAchievement"))
        {
            PlayerPrefs.SetInt("GoogleAchievement", 0);
        }
    }
    /// <summary>
    /// Tries to sign in again every five seconds for as long as the coroutine runs.
    /// </summary>
    IEnumerator Login() {
        while (true) {
            if (!Social.localUser.authenticated) {
                Social.localUser.Authenticate((bool success) => {
                    if (success)
                    {
                        Debug.Log("Login Google Play Services Sucessed");
                    }
                    else
                    {
                        Debug.Log("Login Google Play Services Failed");
                    }
                });
            }
            if (!PlayerPrefs.HasKey("GoogleAchievement")) {
                PlayerPrefs.SetInt("GoogleAchievement", 0);
            }
            yield return new WaitForSeconds(5);
        }
    }
	void Update () {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Social.localUser.authenticated)
            {
                // Queue layout: GoogleAchievement holds the count N, and entries _1 to _N hold
                // each key and its _Type; for example, two offline unlocks leave N = 2. Replaying
                // them here goes straight to reporting, because the online and signed-in checks
                // have already passed.
                if (PlayerPrefs.GetInt("GoogleAchievement") > 0)
                {
                    for (int i = 1; i <= PlayerPrefs.GetInt("GoogleAchievement"); i++)
                    {
                        UnlockAchievement(PlayerPrefs.GetString("GoogleAchievement_" + i), PlayerPrefs.GetInt("GoogleAchievement_" + i + "_Type"));
                    }
                    PlayerPrefs.SetInt("GoogleAchievement", 0);
                }
            }
        }
	}
    public void UnlockAchievement(string key, int type)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable && Social.localUser.authenticated)
        {
            if (type == 1)
            {
                // Type 1 reports full progress and type 2 adds one step to an incremental
                // achievement; other types are not reported but are still queued when offline. The
                // callbacks ignore success, so a report that fails is not queued.
                Social.ReportProgress(key, 100, (bool success) =>
                {
                });
            }
            if (type == 2)
            {
                ((PlayGamesPlatform)Social.Active).IncrementAchievement(key, 1, (bool success) =>
                {
                });
            }
        }
        else {
            // The count is increased first, so the new entry is stored under the new count; for
            // example, count 0 becomes 1 and the key goes to GoogleAchievement_1.
            PlayerPrefs.SetInt("GoogleAchievement", PlayerPrefs.GetInt("GoogleAchievement") + 1);
            PlayerPrefs.SetString("GoogleAchievement_" + PlayerPrefs.GetInt("GoogleAchievement"), key);
            PlayerPrefs.SetInt("GoogleAchievement_" + PlayerPrefs.GetInt("GoogleAchievement") + "_Type",type);
        }
    }
    public void PostingLeaderBoard(int score, int type)
    {
        // Scores for other types are dropped, and nothing is queued when the device is offline or
        // signed out.
        if (type == 1 && Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportScore(score, leaderboard[0], (bool success) =>
                {
                });
            }
        }
        if (type == 2 && Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportScore(score, leaderboard[1], (bool success) =>
                {
                });
            }
        }
        if (type == 3 && Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportScore(score, leaderboard[2], (bool success) =>
                {
                });
            }
        }
    }
}
