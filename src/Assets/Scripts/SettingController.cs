/*
 * Drives the settings screen. On start it sets each toggle from the shared SplashController
 * statics and from saved PlayerPrefs, then fades the panel in and shrinks it by 2 on x and y. Each
 * public toggle handler reads its toggles and writes the choice back, either through a
 * SplashController setter or straight to PlayerPrefs along with the live engine setting.
 * goMainMenu reverses the entry animation and loads the MainMenu scene half a second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SettingController : MonoBehaviour {

	public GameObject settingPanel;
	
	public Toggle toggleON;
    public Toggle toggleOff;
	
	public Toggle lowQualityToggle;
	public Toggle normalQualityToggle;
	public Toggle highQualityToggle;
	
	public Toggle muteToggle;
	
	public Toggle vsyncONToggle;
    public Toggle vsyncOffToggle;
	
	public Toggle fps60Toggle;
    public Toggle fps30Toggle;
	
  void Start () {
  	setCurrentQualityValue();
	StartCoroutine(fadeInInfoPanel());
	iTween.ScaleAdd(settingPanel.gameObject, new Vector3(-2f,-2f,0f), 0.5f);
  }
  
  private void setCurrentQualityValue(){
  	// treeSpanWait 1, 2 and 3 map to high, normal and low quality. Any other value leaves every
  	// quality toggle as it was.
  	switch(SplashController.treeSpanWait){
		case 1 : highQualityToggle.isOn = true;
				 break;
		case 2 : normalQualityToggle.isOn = true;
				 break;
		case 3 : lowQualityToggle.isOn = true;
				 break;
	}
	
	if(SplashController.isParticleEnable){
		toggleON.isOn = true;
	}else{
		toggleOff.isOn = true;
	}
	
	if(SplashController.mute){
		muteToggle.isOn = true;
		}else{
		muteToggle.isOn = false;
	}
    
    if (PlayerPrefs.GetInt("vsync") ==1)
    {
        vsyncONToggle.isOn = true;
    }
    else
    {
        vsyncOffToggle.isOn = true;
    }
    
    if (PlayerPrefs.GetInt("targetFrameRate") == 60)
    {
        fps60Toggle.isOn = true;
    }
    else
    {
        fps30Toggle.isOn = true;
    }
  }
  
  public void setVsync()
  {
      // Both toggles are checked separately, so if neither is on, the saved and live vsync values
      // stay unchanged.
      if (vsyncONToggle.isOn) 
      {
          PlayerPrefs.SetInt("vsync",1);
          QualitySettings.vSyncCount = 1;
      }

      if (vsyncOffToggle.isOn)
      {
          PlayerPrefs.SetInt("vsync", 0);
          QualitySettings.vSyncCount = 0;
      }
  }

  public void setFps()
  {
      if (fps60Toggle.isOn)
      {
          PlayerPrefs.SetInt("targetFrameRate", 60);
          Application.targetFrameRate = 60;
      }

      if (fps30Toggle.isOn)
      {
          PlayerPrefs.SetInt("targetFrameRate", 30);
          Application.targetFrameRate = 30;
      }
  }

  public void enableMainParticle(){
  	Debug.Log("..... enableMainParticle() .....");
  	if(toggleON.isOn){
  		Debug.Log("..... toggleON.isOn .....");
  		SplashController.setParticleStatus(1);
  	}
  	
  	if(toggleOff.isOn){
  		Debug.Log("..... toggleOff.isOn .....");
  		SplashController.setParticleStatus(0);
  	}
  }
  
  public void setQuality(){
  	Debug.Log("..... disableMainParticle() .....");
  	// The toggles are checked low, then normal, then high, so if more than one is on, the last
  	// match is the value stored.
  	if(lowQualityToggle.isOn){
  		Debug.Log("..... lowQualityToggle.isOn .....");
  		SplashController.setQualityValue(3);
  	}
  	
  	if(normalQualityToggle.isOn){
  		Debug.Log("..... normalQualityToggle.isOn .....");
  		SplashController.setQualityValue(2);
  	}
  	
  	if(highQualityToggle.isOn){
  		Debug.Log("..... highQualityToggle.isOn .....");
  		SplashController.setQualityValue(1);
  	}
  }
  
  public void mute(){
  	if(muteToggle.isOn){
  		SplashController.mute = true;
  		AudioListener.volume = 0;
	}else{
		SplashController.mute = false;
  		AudioListener.volume = 1;
	}
  }
  
  IEnumerator fadeInInfoPanel(){
  		CanvasGroup c = settingPanel.gameObject.GetComponent<CanvasGroup>();
	    // Alpha rises by twice the frame time, so it reaches 1 in about half a second. At 60 fps
	    // each step adds about 0.033, which takes roughly 30 frames.
	    while (c.alpha < 1.0f){
		    c.alpha += (Time.deltaTime*2);
		    yield return null;
		}
  }
  
   public void goMainMenu(){
  	StartCoroutine(fadeOutInfoPanel());
  	iTween.ScaleAdd(settingPanel.gameObject, new Vector3(2f,2f,0f), 1.0f);
  	StartCoroutine(createDelayForFadeOut());
  }
  
  IEnumerator fadeOutInfoPanel(){
  		CanvasGroup c = settingPanel.gameObject.GetComponent<CanvasGroup>();
	    while (c.alpha > 0.0f){
		    c.alpha -= (Time.deltaTime*2);
		    yield return null;
		}
  }
  
  IEnumerator createDelayForFadeOut(){
  	// The 0.5 s wait lets the fade-out, which also takes about half a second, finish before the
  	// scene change. The 1 s scale tween is cut short by the load.
  	yield return new WaitForSeconds(0.5f);
  	Application.LoadLevel("MainMenu");
  }
}
