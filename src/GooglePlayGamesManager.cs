/*
 * Signs in to Google Play Games through Unity's Social API, signs out, and reports leaderboard
 * scores. SignIn activates the platform before authenticating, and SignOut casts Social.Active to
 * PlayGamesPlatform, so SignIn must run first.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GooglePlayGamesManager : Cross.SingletonDontDestroy<GooglePlayGamesManager>
{

    public static bool googlePlaySignIn = false;
    private static System.Action<bool> fn;

    public static void Initialize(System.Action action)
    {
        SignIn(action);  // sigin을 시도한다
    }

    public static void SignIn(System.Action action)
    {
        GooglePlayGames.PlayGamesPlatform.Activate();

        // The callback runs on success and on failure, so callers learn the result only from
        // googlePlaySignIn.
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log("login: " + success);
            if (success)
            {
                googlePlaySignIn = true;
                action();
            }
            else
            {
                action();
            }
        });
    }

    public static void SignOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
        googlePlaySignIn = false;
    }

    public static void GooglePlayScoreSet(int score, string id)
    {
        // The callback is built once and reused by every later score report.
        if(fn == null)
        {
            fn = new System.Action<bool>((bool success) =>
            {
                Debug.Log("login: " + success);
            });
        }

        Social.ReportScore(score, id, fn);
    }
}
