/*
 * Grants achievements from stored progress and sends scores to Google Play Games. When the
 * component starts, checkAchivements compares the best score and season unlock status from
 * IAPController against fixed thresholds. For each threshold not yet flagged in PlayerPrefs, it
 * reports full progress through Unity's Social API, and only a successful callback grants an
 * amount via IAPController.setSeasonCollected and sets the flag. The static reportScore posts
 * scores to a common leaderboard and to a per-season leaderboard named by decodeLeaderboardID,
 * while decodeAchievementID turns achievement keys into platform IDs. The two public UI methods
 * open the Play Games achievement and leaderboard screens.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GameCenterController : MonoBehaviour
{
    private static Action<Boolean> pass_AC_Season1 ;
    private static Action<Boolean> pass_AC_Season2 ;
    private static Action<Boolean> pass_AC_Season3 ;
    private static Action<Boolean> pass_AC_Season4 ;
    private static Action<Boolean> pass_AC_Season5 ;
    private static Action<Boolean> pass_AC_Season6 ;
    private static Action<Boolean> pass_AC_Season7 ;
    private static Action<Boolean> pass_AC_Season8 ;
    private static Action<Boolean> pass_AC_Season9 ;
    private static Action<Boolean> pass_AC_Season10 ;
    private static Dictionary<string, int> seasonsIAPscore ;
    private static Dictionary<string, int> seasonsIAPcollect ;
	
	// Use this for initialization
	void Start ()
	{    

        // Unity calls Start once per component instance, so these checks run once each time an
        // instance starts, and progress made afterwards is checked on a later start.
        checkAchivements();
        
	}

    private void checkAchivements()
    {
        // The same SplashController key serves as the PlayerPrefs flag (0 until granted) and as
        // the input decodeAchievementID matches to a platform ID; the flag stops a granted
        // achievement from being reported and rewarded again.
        if (checkSeasionLockCount() && PlayerPrefs.GetInt(SplashController.achievement_unlock_all_seasons) == 0)
        {
            // Progress 100.0f reports the achievement as complete. The flag is written only inside
            // the callback, so a failed report stores nothing and the check repeats on a later
            // start.
            Social.ReportProgress(decodeAchievementID(SplashController.achievement_unlock_all_seasons), 100.0f, (bool success) =>
            {
                if (!success) return;
                Debug.Log ("..... achievement_earn_50_score DONE .....");
                // Passes 500 to IAPController.setSeasonCollected for "Seasion8"; the effect of
                // that call is decided inside IAPController.
                IAPController.setSeasonCollected("Seasion8", 500);
                PlayerPrefs.SetInt(SplashController.achievement_unlock_all_seasons, 1);
            });
        }

        // Each threshold is tested on its own rather than as else-if, so one run can qualify
        // several. For example, a best score of 250 meets 50, 100, 150 and 200, and if all four
        // reports succeed their callbacks pass 100, 200, 300 and 400, which is 1000 in total.
        if (IAPController.getBestScore() >= 50 && PlayerPrefs.GetInt(SplashController.achievement_earn_50_score) == 0)
        {
            Social.ReportProgress(decodeAchievementID(SplashController.achievement_earn_50_score), 100.0f, (bool success) =>
            {
                if (!success) return;
                Debug.Log ("..... achievement_earn_50_score DONE .....");
                IAPController.setSeasonCollected("Seasion8", 100);
                PlayerPrefs.SetInt(SplashController.achievement_earn_50_score, 1);
            });
        }

        if (IAPController.getBestScore() >= 100 && PlayerPrefs.GetInt(SplashController.achievement_earn_100_score) == 0)
        {
            Social.ReportProgress(decodeAchievementID(SplashController.achievement_earn_100_score), 100.0f, (bool success) =>
            {
                if (!success) return;
                Debug.Log ("..... achievement_earn_100_score DONE .....");
                IAPController.setSeasonCollected("Seasion8", 200);
                PlayerPrefs.SetInt(SplashController.achievement_earn_100_score, 1);
            });
        }
            

        if (IAPController.getBestScore() >= 150 && PlayerPrefs.GetInt(SplashController.achievement_earn_150_score) == 0)
        {
            Social.ReportProgress(decodeAchievementID(SplashController.achievement_earn_150_score), 100.0f, (bool success) =>
            {
                if (!success) return;
                Debug.Log ("..... achievement_earn_150_score DONE .....");
                IAPController.setSeasonCollected("Seasion8", 300);
                PlayerPrefs.SetInt(SplashController.achievement_earn_150_score, 1);
            });
        }
            
        
        if (IAPController.getBestScore() >= 200 && PlayerPrefs.GetInt(SplashController.achievement_earn_200_score) == 0)
        {
            Social.ReportProgress(decodeAchievementID(SplashController.achievement_earn_200_score), 100.0f, (bool success) =>
            {
                if (!success) return;
                Debug.Log ("..... achievement_earn_200_score DONE .....");
                IAPController.setSeasonCollected("Seasion8", 400);
                PlayerPrefs.SetInt(SplashController.achievement_earn_200_score, 1);
            });
        }
            

        // The higher tiers pass larger amounts: 400 grants 800, 600 grants 1200 and 800 grants
        // 2000, each only after its own successful report.
        if (IAPController.getBestScore() >= 400 && PlayerPrefs.GetInt(SplashController.achievement_earn_400_score) == 0)
        {
            Social.ReportProgress(decodeAchievementID(SplashController.achievement_earn_400_score), 100.0f, (bool success) =>
            {
                if (!success) return;
                Debug.Log ("..... achievement_earn_400_score DONE .....");
                IAPController.setSeasonCollected("Seasion8", 800);
                PlayerPrefs.SetInt(SplashController.achievement_earn_400_score, 1);
            });
        }
            

        if (IAPController.getBestScore() >= 600 && PlayerPrefs.GetInt(SplashController.achievement_earn_600_score) == 0)
        {
            Social.ReportProgress(decodeAchievementID(SplashController.achievement_earn_600_score), 100.0f, (bool success) =>
            {
                if (!success) return;
                Debug.Log ("..... achievement_earn_600_score DONE .....");
                IAPController.setSeasonCollected("Seasion8", 1200);
                PlayerPrefs.SetInt(SplashController.achievement_earn_600_score, 1);
            });
        }
            

        if (IAPController.getBestScore() >= 800 && PlayerPrefs.GetInt(SplashController.achievement_earn_800_score) == 0)
        {
            Social.ReportProgress(decodeAchievementID(SplashController.achievement_earn_800_score), 100.0f, (bool success) =>
            {
                if (!success) return;
                Debug.Log ("..... achievement_earn_800_score DONE .....");
                IAPController.setSeasonCollected("Seasion8", 2000);
                PlayerPrefs.SetInt(SplashController.achievement_earn_800_score, 1);
            });
        }
            
    }

    /// <summary>
    /// Returns true only when getSeasonStatus is true for every "Seasion"+i, with i running from 1
    /// up to seasonsCount-1, and it stops at the first false. For example, with seasonsCount 8 it
    /// checks Seasion1 through Seasion7. When seasonsCount is 1 or less the loop body never runs,
    /// so the method returns true.
    /// </summary>
    private bool checkSeasionLockCount()
    {
        for(int i=1; i<SplashController.seasonsCount; i++)
        {
            if(!IAPController.getSeasonStatus("Seasion" + i))
            {
                return false;
            }
        }
        return true;
    }


    /**
     * Show Achievement UI
     * */
    public void showShowAchievementsUI()
    {
        Debug.Log ("+++++ ShowAchievementsUI () +++++");
        // Opens the achievements screen through PlayGamesPlatform.Instance directly instead of
        // going through the Social API used for reporting.
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }


    /**
     * Show Leader Board UI
     * */
    public void showLeaderBoard()
    {
        Debug.Log ("+++++ showLeaderBoard () +++++");
        // Opens the leaderboard screen through PlayGamesPlatform.Instance, the same way as the
        // achievements screen.
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }

    /**
     * showScoreToGameCenter
     * */
    public static void reportScore(string seasonName)
    {
        //common leader board
        Social.ReportScore(IAPController.getBestScore(),
        "YOUR_LEADERBOARD_ID_COMMON", (bool success) => 
        {
        });

        //season leader board
        Social.ReportScore(IAPController.getSeasonBestScore(seasonName),
            decodeLeaderboardID(seasonName), (bool success) => 
            {
            });
    }
    
    /// <summary>
    /// Used by reportScore for its per-season report. It maps "Seasion1" to "Seasion7" to their
    /// leaderboard IDs, and any other name, including null, falls to the default and returns
    /// string.Empty. Both reports in reportScore ignore their success result, so nothing is retried
    /// or recorded.
    /// </summary>
    private static string decodeLeaderboardID(string seasonName)
    {
        switch(seasonName)
        {
            case "Seasion1" : 
                return "YOUR_LEADERBOARD_ID_SEASON_1";
            case "Seasion2" : 
                return "YOUR_LEADERBOARD_ID_SEASON_2";
            case "Seasion3" : 
                return "YOUR_LEADERBOARD_ID_SEASON_3";
            case "Seasion4" : 
                return "YOUR_LEADERBOARD_ID_SEASON_4";
            case "Seasion5" : 
                return "YOUR_LEADERBOARD_ID_SEASON_5";
            case "Seasion6" : 
                return "YOUR_LEADERBOARD_ID_SEASON_6";
            case "Seasion7" : 
                return "YOUR_LEADERBOARD_ID_SEASON_7";
            default :
                return string.Empty;
        }
    }

    /// <summary>
    /// Has one case for each of the eight checks in checkAchivements and maps an achievement key
    /// string to its platform ID. An unmatched key returns string.Empty, and that value is still
    /// passed on to Social.ReportProgress.
    /// </summary>
    private static string decodeAchievementID(string achievement)
    {
        switch (achievement)
        {
            case "achievement_unlock_all_seasons" :
                return "YOUR_ACHIEVEMENT_ID_UNLOCK_ALL_SEASONS";
            case "achievement_earn_50_score" :
                return "YOUR_ACHIEVEMENT_ID_EARN_50_SCORE";
            case "achievement_earn_100_score" :
                return "YOUR_ACHIEVEMENT_ID_EARN_100_SCORE";
            case "achievement_earn_150_score" :
                return "YOUR_ACHIEVEMENT_ID_EARN_150_SCORE";
            case "achievement_earn_200_score" :
                return "YOUR_ACHIEVEMENT_ID_EARN_200_SCORE";
            case "achievement_earn_400_score" :
                return "YOUR_ACHIEVEMENT_ID_EARN_400_SCORE";
            case "achievement_earn_600_score" :
                return "YOUR_ACHIEVEMENT_ID_EARN_600_SCORE";
            case "achievement_earn_800_score" :
                return "YOUR_ACHIEVEMENT_ID_EARN_800_SCORE";
            default :
                return string.Empty;
        }
    }
}
