/*
 * Runs once on the splash scene to prepare shared game settings before loading MainMenu. Awake
 * seeds missing PlayerPrefs keys with defaults and applies the saved vsync and frame rate. Start
 * then activates Google Play Games, begins sign-in, seeds the quality and particle keys and copies
 * them into the public statics. Other scenes read and change those statics, and setQualityValue
 * and setParticleStatus keep each static in step with its PlayerPrefs key.
 */
using UnityEngine;

public class SplashController : MonoBehaviour
{

    public static bool userAuthenticate;
    public static bool isQuadSetting;
    public static bool mute;
    public static int seasonsCount = 8;
    public static string firstTimeKey = "FIRST_TIME";
    public static int valueForContinue = 50;
    public static int valueForUnlockSeason = 1000;
    public static int Score = 1;
    public static bool isParticleEnable = true;
    /// <summary>
    /// Holds the quality level: 1 is high, 2 is normal and 3 is low, as SettingController maps
    /// them.
    /// </summary>
    public static int treeSpanWait = 1;
    public static int vsync = 1;
    public static int targetFrameRate = 60;
    public static string achievement_unlock_all_seasons = "achievement_unlock_all_seasons";
    public static string achievement_earn_50_score = "achievement_earn_50_score";
    public static string achievement_earn_100_score = "achievement_earn_100_score";
    public static string achievement_earn_150_score = "achievement_earn_150_score";
    public static string achievement_earn_200_score = "achievement_earn_200_score";
    public static string achievement_earn_400_score = "achievement_earn_400_score";
    public static string achievement_earn_600_score = "achievement_earn_600_score";
    public static string achievement_earn_800_score = "achievement_earn_800_score";

    // Use this for initialization
    void Start()
    {

        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        GooglePlayGames.PlayGamesPlatform.Activate();
        // Sign-in runs asynchronously. The callback sets userAuthenticate to true whether or not
        // sign-in succeeded, and since it only touches statics, it can finish after the scene
        // change below.
        Social.localUser.Authenticate((bool success) =>
        {
            // handle success or failure
            userAuthenticate = true;
            if (success)
            {
                Debug.Log("xxxxx localUser.Authenticate is Done xxxxx");
            }
            else
            {
                Debug.Log("xxxxx localUser.Authenticate is Failed xxxxx");
            }
        });

        // The scene load comes last so the statics are filled before MainMenu starts.
        checkForFirstTimePlay();
        setInitialQualityValue();
        Application.LoadLevel("MainMenu");
		
    }

    /// <summary>
    /// Keys are written only when missing, so choices saved on earlier launches are kept.
    /// </summary>
    void Awake()
    {
        if (!PlayerPrefs.HasKey("vsync"))
        {
            PlayerPrefs.SetInt("vsync", 1);
        }
        
        if (!PlayerPrefs.HasKey("targetFrameRate"))
        {
            PlayerPrefs.SetInt("targetFrameRate", 60);
        }
        
        if(!PlayerPrefs.HasKey(achievement_unlock_all_seasons))
        {
            PlayerPrefs.SetInt(achievement_unlock_all_seasons, 0);
        }
        
        if(!PlayerPrefs.HasKey(achievement_earn_50_score))
        {
            PlayerPrefs.SetInt(achievement_earn_50_score, 0);
        }
        if(!PlayerPrefs.HasKey(achievement_earn_100_score))
        {
            PlayerPrefs.SetInt(achievement_earn_100_score, 0);
        }
        if(!PlayerPrefs.HasKey(achievement_earn_150_score))
        {
            PlayerPrefs.SetInt(achievement_earn_150_score, 0);
        }
        if(!PlayerPrefs.HasKey(achievement_earn_200_score))
        {
            PlayerPrefs.SetInt(achievement_earn_200_score, 0);
        }
        if(!PlayerPrefs.HasKey(achievement_earn_400_score))
        {
            PlayerPrefs.SetInt(achievement_earn_400_score, 0);
        }
        if(!PlayerPrefs.HasKey(achievement_earn_600_score))
        {
            PlayerPrefs.SetInt(achievement_earn_600_score, 0);
        }
        if(!PlayerPrefs.HasKey(achievement_earn_800_score))
        {
            PlayerPrefs.SetInt(achievement_earn_800_score, 0);
        }
        
        
        // With the defaults above, a first launch gets vSyncCount 1 and a 60 fps target.
        QualitySettings.vSyncCount = PlayerPrefs.GetInt("vsync");
        Application.targetFrameRate = PlayerPrefs.GetInt("targetFrameRate");
    }

    private void checkForFirstTimePlay()
    {
        if (!PlayerPrefs.HasKey("treeSpanWait"))
        {
            PlayerPrefs.SetInt("treeSpanWait", 1);
        }

        if (!PlayerPrefs.HasKey("isParticleEnable"))
        {
            PlayerPrefs.SetInt("isParticleEnable", 1);
        }

        if (!PlayerPrefs.HasKey("isQuadSetting"))
        {
            PlayerPrefs.SetInt("isQuadSetting", 0);
        }

        if (!PlayerPrefs.HasKey(firstTimeKey))
        {
            PlayerPrefs.SetInt(firstTimeKey, 0);
        }
    }

    private void setInitialQualityValue()
    {
        // Must run after checkForFirstTimePlay, so that a first launch reads 1, 1 and 0 rather
        // than GetInt's default of 0 for every key.
        treeSpanWait = PlayerPrefs.GetInt("treeSpanWait");
        isParticleEnable = getParticleStatus(PlayerPrefs.GetInt("isParticleEnable"));
        isQuadSetting = getParticleStatus(PlayerPrefs.GetInt("isQuadSetting"));
    }

    //static setter -- setter for quality value
    public static void setQualityValue(int value)
    {
        // Value 3, the low-quality setting, also turns isQuadSetting on. Values 1 and 2 turn it
        // off.
        PlayerPrefs.SetInt("treeSpanWait", value);

        if (value == 3)
        {
            PlayerPrefs.SetInt("isQuadSetting", 1);
            isQuadSetting = true;
        }
        else
        {
            PlayerPrefs.SetInt("isQuadSetting", 0);
            isQuadSetting = false;
        }

        treeSpanWait = value;
    }

    public static void setParticleStatus(int value)
    {
        PlayerPrefs.SetInt("isParticleEnable", value);
        isParticleEnable = getParticleStatus(value);
    }

    private static bool getParticleStatus(int value)
    {
        // Only 1 means true. A stored 0 or any other number gives false.
        if (value == 1)
        {
            return true;
        }

        return false;
    }
}
