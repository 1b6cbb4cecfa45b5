/*
 * Runs the main menu. Start shows the vSync and frame-rate settings, shuffles the level icons and
 * fades them in, and enables each season button according to IAPController. On first launch it
 * resets the profile; otherwise it shows how many seasons can be unlocked. Update mirrors ShowAD's
 * ad availability and completion every frame. Choosing an unlocked season fades and scales the
 * icons out and loads that scene 0.9 s later. A purchase needs setItemIdForPurchase to be called
 * before purchaseSeason.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class MainMenuContoller : MonoBehaviour {
	
	public List<GameObject> levelIcon;
	public GameObject loadingLbl;
	public GameObject bottomPanel;

	public Button seasions1Button;
	public Button seasions1UnlockButton;

	public Button seasions2Button;
	public Button seasions2UnlockButton;

	public Button seasions3Button;
	public Button seasions3UnlockButton;

	public Button seasions4Button;
	public Button seasions4UnlockButton;

	public Button seasions5Button;
	public Button seasions5UnlockButton;

	public Button seasions6Button;
	public Button seasions6UnlockButton;

	public Button seasions7Button;
	public Button seasions7UnlockButton;

	public GameObject seasionUnlockPanel;
	public static string seasionName;

	public Text vSyncSystem;
	public Text fpsSystem;


	public GameObject unlockNotificationPanel;
	public Text unlockNotificationText;

	public GameObject background;
	public GameObject AdPanel;


	public Text seasonNameForpurchase;
	public string itemIdForPurchase;

	public Button earnButton;
	public GameObject adMessagePanel;


	/// <summary>
	/// scaleHt pops icons in by adding -2 to their scale, and scaleUpHt blows them out by adding 3.
	/// Both are filled in Awake so they are ready before Start's coroutine.
	/// </summary>
	Hashtable scaleHt = new Hashtable();
	Hashtable scaleUpHt = new Hashtable();

	public Button unlockButton;

	void Awake (){
		
		// iTween Ease types
		
		scaleHt.Add("amount", new Vector3(-2, -2, 0));
		scaleHt.Add("speed", 5.0f);
		scaleHt.Add("easeType", iTween.EaseType.easeOutQuad);
		
		
		scaleUpHt.Add("amount", new Vector3(3, 3, 0));
		scaleUpHt.Add("speed", 4.0f);
		scaleUpHt.Add("easeType", iTween.EaseType.easeInQuad);
	}
	
	// Use this for initialization
	void Start () {
		
		vSyncSystem.text = QualitySettings.vSyncCount.ToString ();
		fpsSystem.text = Application.targetFrameRate.ToString ();

		StartCoroutine (showMainMenuIcon());

		checkSeasions ();

		// Reaches the reset branch only on a first launch whose total is not above the unlock
		// value.
		if (initialsSeasonsStatus()) {
			checkUnlockNotification();
			
			unlockButton.interactable = isAllSeasonsAreUnlocked();
		} else {
			Debug.Log("... Going To Reset Profile ...");
			IAPController.resetProfileForInitial();
		}	
	}


	/// <summary>
	/// Returns true only when the total reaches valueForUnlockSeason and at least one season is
	/// still locked. The loop runs from 1 up to but not including seasonsCount, so a seasonsCount
	/// of 8 checks Seasion1 through Seasion7.
	/// </summary>
	private bool isAllSeasonsAreUnlocked(){
		
		bool haveAnyLockPack = false;
		
		for(int count =  1; count < SplashController.seasonsCount; count++){
			if(IAPController.getSeasonStatus("Seasion"+count) == false){
				haveAnyLockPack = true;
				break;
			}
		}
		
		if(IAPController.getTotalVal() >= SplashController.valueForUnlockSeason && haveAnyLockPack == true){
			return true;
		} else {
			return false;
		}
	}

	private bool initialsSeasonsStatus() {
	
		// Uses a strict greater-than, so a total exactly equal to the unlock value falls through
		// to the first-launch check.
		if(IAPController.getTotalVal() > SplashController.valueForUnlockSeason){
			return true;
		}

		// -----------------------------------
	
		Debug.Log("... initialsSeasonsStatus()...");
		
		// A missing key reads as 0 and takes the first-launch path, which shows "1" and stores the
		// flag so the next launch returns true here.
		if(PlayerPrefs.GetInt(SplashController.firstTimeKey) == 1){
			return true;
		} else {
			unlockNotificationPanel.SetActive (true);
			unlockNotificationText.text = "1";
			PlayerPrefs.SetInt(SplashController.firstTimeKey, 1);
			
			Debug.Log("... All Seasons Is Locked ...");
			return false;
		}		
	}
	
	/// <summary>
	/// Each season button is clickable, and its unlock button hidden, exactly when that season's
	/// status is true.
	/// </summary>
	public void checkSeasions () {

		this.seasions1Button.interactable = IAPController.getSeasonStatus ("Seasion1");
		this.seasions1UnlockButton.gameObject.SetActive(!IAPController.getSeasonStatus ("Seasion1"));

		this.seasions2Button.interactable = IAPController.getSeasonStatus ("Seasion2");
		this.seasions2UnlockButton.gameObject.SetActive(!IAPController.getSeasonStatus ("Seasion2"));

		this.seasions3Button.interactable = IAPController.getSeasonStatus ("Seasion3");
		this.seasions3UnlockButton.gameObject.SetActive(!IAPController.getSeasonStatus ("Seasion3"));

		this.seasions4Button.interactable = IAPController.getSeasonStatus ("Seasion4");
		this.seasions4UnlockButton.gameObject.SetActive(!IAPController.getSeasonStatus ("Seasion4"));

		this.seasions5Button.interactable = IAPController.getSeasonStatus ("Seasion5");
		this.seasions5UnlockButton.gameObject.SetActive(!IAPController.getSeasonStatus ("Seasion5"));

		this.seasions6Button.interactable = IAPController.getSeasonStatus ("Seasion6");
		this.seasions6UnlockButton.gameObject.SetActive(!IAPController.getSeasonStatus ("Seasion6"));

		this.seasions7Button.interactable = IAPController.getSeasonStatus ("Seasion7");
		this.seasions7UnlockButton.gameObject.SetActive(!IAPController.getSeasonStatus ("Seasion7"));
	}

	private void checkUnlockNotification(){

		int totalCollected = IAPController.getTotalVal();

		print ("... Total Collected For checkUnlockNotification  :  " + totalCollected + " ...");

		// Shows the remainder first; for example, a total of 25 with an unlock value of 10 shows
		// "5".
		unlockNotificationText.text = (totalCollected % SplashController.valueForUnlockSeason).ToString();
		
		if(totalCollected >= SplashController.valueForUnlockSeason){

			int lockCount = checkSeasionLockCount();
			if(lockCount > 0){
				Debug.Log("... Notification Is True ...");
				unlockNotificationPanel.SetActive (true);
				// Replaces the remainder with the number of unlocks affordable, capped at the
				// locked count: 25/10 gives 2, and with one locked season it shows "1". If no
				// season is locked, the panel keeps its state and the remainder stays.
				unlockNotificationText.text = Mathf.Clamp(totalCollected / SplashController.valueForUnlockSeason, 0, lockCount).ToString ();
			}
		} else {
			unlockNotificationPanel.SetActive (false);
		}
	}

	/// <summary>
	/// Counts over the same season range as isAllSeasonsAreUnlocked.
	/// </summary>
	private int checkSeasionLockCount () {
		int lockCount = 0;

		for(int count =  1; count < SplashController.seasonsCount; count++){
			if(IAPController.getSeasonStatus("Seasion"+count) == false){
				lockCount++;
			}
		}

		print ("how many seasion was locked :  " + lockCount);

		return lockCount;
	}

	public void displayPurchasePanel(string seasonName) {
		seasonNameForpurchase.text = seasonName;
		seasionUnlockPanel.SetActive(true);
	}
	
	public void setItemIdForPurchase(string itemId){
		itemIdForPurchase = itemId;
	}
	
	public void purchaseSeason () {
		// Uses whichever id setItemIdForPurchase stored last.
		IAPController.purchase (itemIdForPurchase);
	}
	
	public void closeUnlockPanel () {
		
		seasionUnlockPanel.SetActive(false);
	}

	public void displayAdPanel() {
		AdPanel.SetActive(true);
	}
	
	public void hideAdPanel () {
		AdPanel.SetActive(false);
	}

	void Update () {

		// Polled each frame, so the message panel stays up until closeAdMessagePanel clears
		// ShowAD.adCompleted.
		adMessagePanel.SetActive (ShowAD.adCompleted);

		earnButton.interactable = ShowAD.checkAdAvailbility ();

		vSyncSystem.text = QualitySettings.vSyncCount.ToString ();
		fpsSystem.text = Application.targetFrameRate.ToString ();
	}

	
	public void closeAdMessagePanel() {
		Debug.Log("closeAdMessagePanel()");
		ShowAD.adCompleted = false;
	}
	
	public void displayAdMessagePanel() {
		Debug.Log("displayAdMessagePanel()");
		adMessagePanel.SetActive(true);
	}

	public void goToSeetingScene () {
		Application.LoadLevel("Setting");
	}

	IEnumerator showMainMenuIcon() {

		// Expects 14 icons: each of the 14 draws removes the drawn icon, and appending them
		// afterwards leaves the list in random order.
		GameObject[] tempIconList = new GameObject[levelIcon.Count];

		int length = levelIcon.Count;

		for(int count = 0; count < 14; count++){

			int index = UnityEngine.Random.Range(0, levelIcon.Count);

			tempIconList[count] = levelIcon[index];

			length --;

			levelIcon.RemoveAt(index);
		}

		for(int count = 0; count < tempIconList.Length; count++){
			levelIcon.Add(tempIconList[count]);
		}

		// -------------

		for(int count = 0; count < levelIcon.Count; count++){
			levelIcon[count].SetActive(true);
			
			CanvasGroup c = levelIcon[count].gameObject.GetComponent<CanvasGroup>();

			StartCoroutine(showMainMenuIcon(c));
			
			iTween.ScaleAdd(levelIcon[count].gameObject, scaleHt);
			
			yield return new WaitForSeconds (0.03f);
		}
		
	}

	public void loadSeasion (string seasionNameParam) {

		// The flag is set before the unlock check, so it is set even when a locked season loads
		// nothing.
		FadeInController.isLevelLoaded = true;

		if(IAPController.getSeasonStatus(seasionNameParam)){
			StartCoroutine(hideMainMenuIcon());
			// Both coroutines start together, and the 0.9 s delay lets the hide animation play
			// before the scene changes.
			StartCoroutine(createDelay(seasionNameParam));
		}
	}

	public void test () {
		StartCoroutine(hideMainMenuIcon());
	}
	
	IEnumerator createDelay (string seasionNameParam){
		yield return new WaitForSeconds (0.9f);
		Application.LoadLevel(seasionNameParam);
	}

	IEnumerator hideMainMenuIcon() {

		background.SetActive (false);

		for(int count = 0; count < levelIcon.Count; count++){
			// Icons are activated first so that the fade and scale-out still play on any icon that
			// is inactive.
			levelIcon[count].SetActive(true);
			
			CanvasGroup c = levelIcon[count].gameObject.GetComponent<CanvasGroup>();
			
			StartCoroutine(hideMainMenuIcon(c));
			
			iTween.ScaleAdd(levelIcon[count].gameObject, scaleUpHt);
			
			yield return new WaitForSeconds (0.03f);
		}
		
	}
	
	IEnumerator showMainMenuIcon (CanvasGroup c) {
		// Alpha rises by 2 per second, so an icon starting at 0 is fully visible in about 0.5 s.
		while (c.alpha < 1){
			c.alpha += Time.deltaTime * 2;
			yield return null;
		}
	}
	
	IEnumerator hideMainMenuIcon (CanvasGroup c) {
		// Mirrors the fade-in, dropping alpha by 2 per second.
		while (c.alpha > 0){
			c.alpha -= Time.deltaTime * 2;
			yield return null;
		}
	}
	
	public void showBottomPanel(){
		// Each call adds another 150 units upward over 1 s, so repeated calls stack.
		iTween.MoveAdd (bottomPanel.gameObject, new Vector3(0, 150, 0), 1.0f);
	}
	
	public void sclaeUpIcon () {
		loadingLbl.SetActive (true);
	}

	void OnColorUpdated (Color color) {
	}
}
