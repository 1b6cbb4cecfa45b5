/*
 * Plays a staged pop-in for a level-up panel. Start fills the tween settings and then runs one
 * coroutine. The coroutine activates the panel, the level-up text, the icon, the previous-level
 * text and the two buttons in turn, scaling each by adding -2 in x and y.
 */
using UnityEngine;
using System.Collections;

public class LevelPanelController : MonoBehaviour {
	
	public GameObject levelIcon;
	public GameObject preLevelText;
	public GameObject btn1;
	public GameObject btn2;

	public GameObject levelUpText;
	
	Hashtable scaleHt = new Hashtable();
	
	// Use this for initialization
	void Start () {
		
		// Must be filled before the coroutine starts, because every ScaleAdd below reads this
		// table.
		scaleHt.Add("amount", new Vector3(-2, -2, 0));
		scaleHt.Add("speed", 10.0f);
		scaleHt.Add("easeType", iTween.EaseType.linear);
		
		// ------------------------------

		StartCoroutine (showMainMenuIcon());
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	
	/// <summary>
	/// The pauses are 0.5, 0.5, 0.75, 0.5 and 0.1 s, so the last button appears about 2.35 s after
	/// the panel.
	/// </summary>
	IEnumerator showMainMenuIcon() {
		
		gameObject.SetActive (true);
		iTween.ScaleAdd(gameObject, scaleHt);
		
		yield return new WaitForSeconds (0.5f);

		levelUpText.gameObject.SetActive(true);
		iTween.ScaleAdd(levelUpText.gameObject, scaleHt);
		
		yield return new WaitForSeconds (0.5f);


		levelIcon.gameObject.SetActive(true);
		iTween.ScaleAdd(levelIcon.gameObject, scaleHt);

		yield return new WaitForSeconds (0.75f);

		preLevelText.gameObject.SetActive(true);
		iTween.ScaleAdd(preLevelText.gameObject, scaleHt);

		yield return new WaitForSeconds (0.5f);
		
		btn1.gameObject.SetActive(true);
		iTween.ScaleAdd(btn1.gameObject, scaleHt);
		
		yield return new WaitForSeconds (0.1f);
		
		btn2.gameObject.SetActive(true);
		iTween.ScaleAdd(btn2.gameObject, scaleHt);
		
	}

}
