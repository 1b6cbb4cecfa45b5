using UnityEngine;
using System.Collections;
using System;

public class ShowAD : MonoBehaviour {
	
	// Settings
    public bool enableTimeouts = true;
    public float initTimeout = 15f;
    public float showTimeout = 15f;
    public float yieldTime = 0.5f;
    public float cooldownTime = 120f;
    public int rewardAmount = 250;
    
    // Internal references
    public static string zoneId = "rewardedVideoZone";
    private static DateTime _rewardCooldownTime;
    
    // Timing variables
    private float _startTime;

    // Internal state
    public static bool canGiveReward = true;
    public static bool adAvailabe;
    public static bool adCompleted;
    
    // Static keys
    private string _keyCooldownTime = "CooldownTime";
    
    // Cache settings
    private void Awake() 
	{
		_rewardCooldownTime = GetCooldownTime();
    }
    
    public void showChartBoostAd(){
    	print("showChartBoostAd()");
    }
    
    public void show(){
    	canGiveReward = true;
    	Debug.Log(String.Format(" _rewardCooldownTime : {0}",_rewardCooldownTime));
        Debug.Log(String.Format(" DateTime.UtcNow : {0}",DateTime.UtcNow));
    	if(checkAvailbility())
    	{
			Debug.Log("........ unity ads checkAvailbility = true");
			showAD();
	   	}else if(AdColonyController.checkAvailbility()){
			Debug.Log("........ unity ads checkAvailbility = false");
			Debug.Log("........ ADCOLONY checkAvailbility = true");
			AdColonyController.showAD();
		}
    	
    }
    
    public void showWithOutReward(){
    	canGiveReward = false;
    	Debug.Log(String.Format(" _rewardCooldownTime : {0}",_rewardCooldownTime));
        Debug.Log(String.Format(" DateTime.UtcNow : {0}",DateTime.UtcNow));
    	if(checkAvailbility())
    	{
			Debug.Log("........ unity ads WithOutReward checkAvailbility = true");
			showAD();
	   	}else if(AdColonyController.checkAvailbility()){
			Debug.Log("........ unity ads WithOutReward checkAvailbility = false");
			Debug.Log("........ ADCOLONY WithOutReward checkAvailbility = true");
			AdColonyController.showAD();
		}
    	
    }
    
    public static bool checkAdAvailbility(){
    	if(checkAvailbility())
    	{
			return true;
	   	}else if(AdColonyController.checkAvailbility()){
			return true;
		}
		return false;
    }
    
    public static bool checkAvailbility(){
    	bool isAvail = false;

       	if (DateTime.Compare(DateTime.UtcNow, _rewardCooldownTime) > 0 && UnityAdsHelper.isSupported && UnityAdsHelper.IsReady(zoneId)) 
       	{
			isAvail = true;
	   	}
	   	
	   	return isAvail;
    }
    
    public void showAD()
    {
		if(UnityAdsHelper.isSupported && UnityAdsHelper.IsReady(zoneId))
        {
            UnityAdsHelper.ShowAd(zoneId);
            adCompleted = false ;
            UnityAdsHelper.onFinished = OnFinish;
            

            Debug.Log("end of showAD ..................");
        }
    }
    
    private void OnFinish()
	{
	    Debug.Log("OnFinish() in showAD ..................");
		adCompleted = true;
		if(canGiveReward){
			IAPController.setSeasonCollected("Seasion8", SplashController.valueForContinue);
		}
	    SetCooldownTime(DateTime.UtcNow.AddSeconds(cooldownTime));
	}
    
    ///// gettere and setter cooldown time
    private DateTime GetCooldownTime() {
		Debug.Log ("*****************GetCooldownTime ()**************************");
		if (Equals (_rewardCooldownTime, default(DateTime))) {
			if (PlayerPrefs.HasKey (_keyCooldownTime)) {
				Debug.Log("PlayerPrefs.HasKey(_keyCooldownTime)  exist..........");
				_rewardCooldownTime = DateTime.Parse (PlayerPrefs.GetString (_keyCooldownTime));

				// All debug builds reset the cooldown time
				if (Debug.isDebugBuild) {
					Debug.Log ("Debug.isDebugBuild..........");
					var resetCooldownTime = DateTime.UtcNow.AddSeconds (-1 * Time.time);
					var cachedCooldownTime = _rewardCooldownTime.AddSeconds (-1 * cooldownTime);
					if (DateTime.Compare (resetCooldownTime, cachedCooldownTime) > 0) {
						ResetCooldownTime ();
					}
				}
			} else {
				_rewardCooldownTime = DateTime.UtcNow;
				Debug.Log("PlayerPrefs.HasKey(_keyCooldownTime) not exist..........");
				Debug.Log("_rewardCooldownTime :"+_rewardCooldownTime+"!!!!!!!!!!!!!!!!!!!!!!!!!!");
			}
		}

		return _rewardCooldownTime;
	}

	private void ResetCooldownTime() {
		Debug.Log("Cooldown time reset for: " + this.name);
		SetCooldownTime(DateTime.UtcNow);
	}

	private void SetCooldownTime (DateTime dateTime)
	{
		_rewardCooldownTime = dateTime;
		#if !UNITY_WEBPLAYER
		PlayerPrefs.SetString(_keyCooldownTime, dateTime.ToString());
		#endif
	}
    
    // Preloader
    private IEnumerator startShowAD() 
	{
		print ("startShowAD ()");
		if (!UnityAdsHelper.isSupported) 
		{
		  yield break;
	    }
    
    
        string zoneName = String.IsNullOrEmpty(zoneId) ? "the default ad placement zone" : zoneId;
        
        
        
        // Wait for UnityAds to initialize
        _startTime = Time.timeSinceLevelLoad;
        
        while (!UnityAdsHelper.isInitialized) {
            if (enableTimeouts && Time.timeSinceLevelLoad - _startTime > initTimeout) {
                Debug.LogWarning(String.Format("Unity Ads failed to initialize in a timely manner. An ad for {0} will not be shown on load.", zoneName));
                AdColonyController.showAD();
                yield break;
            }
            yield return new WaitForSeconds(yieldTime);
        }

        Debug.Log("Unity Ads has finished initializing. Waiting for ads to be ready...");
        
        
      	// Wait for UnityAds ad to be ready
        _startTime = Time.timeSinceLevelLoad;
        
        while (!UnityAdsHelper.IsReady(zoneId)) {
            if (enableTimeouts && Time.timeSinceLevelLoad - _startTime > showTimeout) {
                Debug.LogWarning(String.Format("Unity Ads failed to be ready in a timely manner. An ad for {0} will not be shown on load.", zoneName));
                AdColonyController.showAD();
                yield break;
            }
            yield return new WaitForSeconds(yieldTime);
        }

        Debug.Log(String.Format("Ads for {0} are available and ready. Showing ad now...", zoneName));
        
        UnityAdsHelper.ShowAd(zoneId);
		
		UnityAdsHelper.onFinished = OnFinish;
    }
}
