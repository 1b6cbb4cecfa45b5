/*
 * Backs the in-level UI buttons. Each load method switches to one fixed scene by name, and
 * loadSpring3 first checks a saved unlock flag. pause shows the score panel and shrinks it by
 * adding -2 to its x and y scale. resetLevel adds the 2 back and then reloads the current scene.
 */
using UnityEngine;
using System.Collections;

public class LevelContoller : MonoBehaviour {

	public GameObject scorePanel;
	public GameObject seasionUnlockPanel;

	/// <summary>
	/// Filled in Awake, so pause relies on Awake having run first.
	/// </summary>
	Hashtable scaleHt = new Hashtable();

	void Awake (){
		
		// iTween Ease types
		
		scaleHt.Add("amount", new Vector3(-2, -2, 0));
		scaleHt.Add("speed", 10.0f);
		scaleHt.Add("easeType", iTween.EaseType.linear);
	}

	// Use this for initialization
	void Start () {
	}

	public void pause() {
		scorePanel.SetActive (true);
		iTween.ScaleAdd(scorePanel.gameObject, scaleHt);
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void loadSpring() {
		Application.LoadLevel ("Spring2");
	}

	public void loadSpring3() {

		// A missing key reads as 0, so Spring3 stays locked until "Seasions2" has been saved as 1;
		// until then the unlock panel is shown instead.
		if (PlayerPrefs.GetInt ("Seasions2", 0) == 1) {
			Application.LoadLevel ("Spring3");
		} else {
			print ("UnLock");
			seasionUnlockPanel.SetActive(true);
		}
	}

	public void loadSummer() {
		Application.LoadLevel ("Summer");
	}

	public void loadSummer2() {
		Application.LoadLevel ("Summer2");
	}

	public void loadFall() {
		Application.LoadLevel ("Fall2");
	}

	public void loadWinter() {
		Application.LoadLevel ("Winter");
	}

	public void loadWinter2() {
		Application.LoadLevel ("Winter2");
	}

	public void loadProfile() {
		Application.LoadLevel ("Profile");
	}

	public void loadMainMenu() {
		Application.LoadLevel ("MainMenu");
	}

	public void resetLevel() {

		// Reverses the -2 scale from pause over 1 s, but the reload below runs in the same call
		// without waiting for the tween.
		iTween.ScaleAdd(scorePanel.gameObject, new Vector3(2, 2, 0), 1);

		Application.LoadLevel(Application.loadedLevelName);
	}

	void OnFullscreenLoaded () {
		
	}
}
