/*
 * Wraps Unity's Social API backed by Google Play Games: a singleton activates the platform, signs
 * the user in, then pushes four leaderboard scores plus unlock achievements read from PlayerPrefs.
 * Intialize must run before Authenticate so that Social calls route to Play Games, and every
 * posting call depends on the Authenticated check. Sign-in and sign-out results are mirrored into
 * the PlayerPrefs key Status, so other code can read the last known state without querying the
 * platform.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
public class LeaderBoardAchievementManager : MonoBehaviour {
    public LeaderBoardAchievementManager()
    {
    }
    static LeaderBoardAchievementManager instance= new LeaderBoardAchievementManager();

  
    /// <summary>
    /// Hands back the object built by the static field initializer, not a component attached to a
    /// GameObject.
    /// </summary>
    public static LeaderBoardAchievementManager Instance
    {
        get
        {
            return instance;
        }
    }

    public void Intialize()
    {
        // Registers Play Games as Social.Active, so the Social calls below go to it; call this
        // once before Authenticate.
        PlayGamesPlatform.Activate();
        print("initilize");
    }

    public void Authenticate()
    {
        // Sign-in finishes asynchronously. The callback records Authenticated or Unauthenticated
        // under Status and saves at once, so the value persists even if the app quits right after.
        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                Debug.Log("Google Play Services: Authenticate Success");
                PlayerPrefs.SetString("Status", "Authenticated");
                PlayerPrefs.Save();
            }
            else
            {
                Debug.Log("Google Play Services: Authenticate Failed");
                PlayerPrefs.SetString("Status", "Unauthenticated");
                PlayerPrefs.Save();
            }
        });
    }

    public void PostScore(long t1lngmap1, long t2lngmap2, long t3lngmap3, long t4lngmap4)
    {
        // When the user is not signed in, nothing is sent or logged, and the scores are dropped
        // rather than queued.
        if (Authenticated)
        {
            Debug.Log("******** Authenticated ***********");
            // Each argument goes to its own leaderboard in order, the first to ID_1 through the
            // fourth to ID_4. The four requests are independent, and their results are only
            // logged.
            Social.ReportScore(t1lngmap1, "PLAY_GAMES_ID_1", (bool success) => {
                if (success)
                {
                    Debug.Log("Google Play Services: Post Score Success");
                }
                else
                {
                    Debug.Log("Google Play Services: Post Score Failed");
                }
            });
            Social.ReportScore(t2lngmap2, "PLAY_GAMES_ID_2", (bool success) => {
                if (success)
                {
                    Debug.Log("Google Play Services: Post Score Success");
                }
                else
                {
                    Debug.Log("Google Play Services: Post Score Failed");
                }
            });
            Social.ReportScore(t3lngmap3, "PLAY_GAMES_ID_3", (bool success) => {
                if (success)
                {
                    Debug.Log("Google Play Services: Post Score Success");
                }
                else
                {
                    Debug.Log("Google Play Services: Post Score Failed");
                }
            });
            Social.ReportScore(t4lngmap4, "PLAY_GAMES_ID_4", (bool success) => {
                if (success)
                {
                    Debug.Log("Google Play Services: Post Score Success");
                }
                else
                {
                    Debug.Log("Google Play Services: Post Score Failed");
                }
            });

            // Each unlock flag equal to 1 reports its achievement at 100 percent, while a missing
            // key reads as 0 and is skipped. These are re-sent on every PostScore call, since
            // nothing records that one was already reported.
            if (PlayerPrefs.GetInt("unlock2car") == 1)
            {
                Social.ReportProgress("PLAY_GAMES_ID_5", 100.0f, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Google Play Services: Post Achievement Success");
                    }
                    else
                    {

                        Debug.Log("Google Play Services: Post Achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("unlock3car") == 1)
            {
                Social.ReportProgress("PLAY_GAMES_ID_6", 100.0f, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Google Play Services: Post Achievement Success");
                    }
                    else
                    {

                        Debug.Log("Google Play Services: Post Achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("unlock4car") == 1)
            {
                Social.ReportProgress("PLAY_GAMES_ID_7", 100.0f, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Google Play Services: Post Achievement Success");
                    }
                    else
                    {
                     
                        Debug.Log("Google Play Services: Post Achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("unlock5car") == 1)
            {
                Social.ReportProgress("PLAY_GAMES_ID_8", 100.0f, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Google Play Services: Post Achievement Success");
                    }
                    else
                    {
                     
                        Debug.Log("Google Play Services: Post Achievement Failed");
                    }
                });
            }
            if (PlayerPrefs.GetInt("unlock6car") == 1)
            {
                Social.ReportProgress("PLAY_GAMES_ID_9", 100.0f, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("Google Play Services: Post Achievement Success");
                    }
                    else
                    {

                        Debug.Log("Google Play Services: Post Achievement Failed");
                    }
                });
            }
        }
    }
    public long LoadScore()
    {
        PlayGamesScore t1score = new PlayGamesScore();
    
        Debug.Log("******** Load Score *********** " + t1score.value);
        return t1score.value;
    }
    /// <summary>
    /// Reads live state from the active platform rather than the cached Status preference, so it
    /// can differ from Status once the session changes.
    /// </summary>
    public bool Authenticated
    {
        get
        {
            return Social.Active.localUser.authenticated;
        }
    }
    /// <summary>
    /// Both UI calls hand control to the platform's own screens and return without a result.
    /// </summary>
    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }
    public void SignOutLeaderboard()
    {
      
        // Signs out through the Play Games instance directly, then stores Logged Out, a third
        // Status value distinct from the two written by Authenticate.
        PlayGamesPlatform.Instance.SignOut();
        PlayerPrefs.SetString("Status", "Logged Out");
        PlayerPrefs.Save();
    }
}
