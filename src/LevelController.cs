using UnityEngine;



public class LevelController2 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void resetLevel(){
		Application.LoadLevel(Application.loadedLevelName);
	}
}
