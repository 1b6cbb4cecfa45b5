/*
 * Drives the end-of-run HUD for a level: score texts, a continue panel, and a game-over panel that
 * appears after a delay with a scale tween and a sound. Leaving for the main menu starts two
 * CanvasGroup alpha coroutines in parallel, and the scene load waits for the one that fades the
 * game-over panel out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HudController : MonoBehaviour {
	
	public GameObject passedPanel;
	public Text passed;
	public Text best;
	public Text total;
	public Text final;
	public GameObject gameOverPanel;
	public LevelController2 levelContoller;
	bool gameOverPanelVisible;
	public GameObject obstController;
	public GameObject continuePanel;
	public Text collectedVal;
	public GameObject fadeInPanel;

	public AudioSource hudAudioSource;
	public AudioClip hudClip;
	
	/// <summary>
	/// iTween argument table, filled once in Awake so createDelay can reuse it; it adds -2 to the
	/// panel's x and y scale at speed 10 with linear easing.
	/// </summary>
	Hashtable gameOverPanelScaleHt = new Hashtable();

	void Awake(){
		gameOverPanelScaleHt.Add("amount", new Vector3(-2,-2,0));
		gameOverPanelScaleHt.Add("speed", 10f);
		gameOverPanelScaleHt.Add("easeType", iTween.EaseType.linear);
	}

	void createHudSound(){
		hudAudioSource.clip = hudClip;
		hudAudioSource.volume = 0.75f;
		hudAudioSource.Play ();

	}

	// Use this for initialization
	void Start () {
		
	}
	
	public void showContinuePanel(){
		continuePanel.SetActive(true);
	}

	public void goMainMenu(){
		Debug.Log ("reporting score ................");
		Debug.Log ("reporting score :" + Application.loadedLevelName);
		GameCenterController.reportScore (Application.loadedLevelName);
		StartCoroutine ( fadeOutCanvas());
		StartCoroutine (fadeOutGameOverPanel ());
		// Runs alongside the two fades; the panel grows by 4 on x and y over 2 seconds while it
		// fades.
		iTween.ScaleAdd(gameOverPanel.gameObject, new Vector3(4f, 4f, 0f), 2f);
	}
	
	/// <summary>
	/// Raises the overlay's alpha by Time.deltaTime each frame, so a fade from 0 to 1 takes about
	/// one second. The overlay is activated first so that the fade is visible.
	/// </summary>
	IEnumerator fadeOutCanvas() {
		fadeInPanel.gameObject.SetActive(true);
		
		
		
		CanvasGroup c = fadeInPanel.gameObject.GetComponent<CanvasGroup>();
		while (c.alpha < 1) {
			c.alpha += Time.deltaTime;
			yield return null;
		}
		
	}

	/// <summary>
	/// Started together with fadeOutCanvas by goMainMenu. The MainMenu load is here, so it happens
	/// once this panel's alpha reaches 0, about one second after starting from full opacity.
	/// </summary>
	IEnumerator fadeOutGameOverPanel() {
		print("fadeOutGameOverPanel()");

		
		CanvasGroup c = gameOverPanel.gameObject.GetComponent<CanvasGroup>();
		while (c.alpha > 0) {
			c.alpha -= Time.deltaTime;
			yield return null;
		}
		Application.LoadLevel("MainMenu");
		
	}

	IEnumerator fadeOutContinuePanel() {
		
		CanvasGroup c = continuePanel.gameObject.GetComponent<CanvasGroup>();
		while (c.alpha > 0) {
			c.alpha -= Time.deltaTime;
			yield return null;
		}
		continuePanel.SetActive(false);
		
	}

	IEnumerator fadeOutGameOverPanelForResetLevel() {
		
		CanvasGroup c = gameOverPanel.gameObject.GetComponent<CanvasGroup>();
		while (c.alpha > 0) {
			c.alpha -= Time.deltaTime;
			yield return null;
		}

	}
	
	IEnumerator fadeOutCanvasForResetLevel() {
		fadeInPanel.gameObject.SetActive(true);
		
		
		
		CanvasGroup c = fadeInPanel.gameObject.GetComponent<CanvasGroup>();
		while (c.alpha < 1) {
			c.alpha += Time.deltaTime;
			yield return null;
		}
		Application.LoadLevel(Application.loadedLevelName);
		
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the panel appears 1.5 game seconds later. It then shows
	/// the game-over panel, hides the passed panel, starts the scale tween and plays the HUD sound.
	/// </summary>
	private IEnumerator createDelay() {
		yield return new WaitForSeconds(1.5f);
		print ("createDelay() in hud");
		gameOverPanelVisible = true;

		gameOverPanel.SetActive (gameOverPanelVisible);
		passedPanel.SetActive (false);
	
		iTween.ScaleAdd(gameOverPanel.gameObject, gameOverPanelScaleHt);

		createHudSound ();
	}
	
	public void continueLevel(){
		continuePanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// Reports the score under the current scene name, then reloads that scene at once, with no
	/// fade.
	/// </summary>
	public void resetLevel(){
		Debug.Log ("reporting score :" + Application.loadedLevelName);
		GameCenterController.reportScore (Application.loadedLevelName);
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void updatePassed(string passedCount){
		passed.text = passedCount;
	}
	
	/// <summary>
	/// The continue panel is hidden right away; the game-over panel appears only after the
	/// createDelay wait.
	/// </summary>
	public void showGameOverPanel () {
		print ("showGameOverPanel()");

		continuePanel.SetActive(false);
		StartCoroutine(createDelay());
	}


	
	public void setBest(string bestParam){
		best.text = bestParam;
	}

	public void setTotal(string totalParam){
		total.text = totalParam;
	}

	public void setThisTime(string finalParam){
		final.text = finalParam;
	}
	
	
}
