using UnityEngine;
using UnityEngine.SocialPlatforms;

public class InitializeGameCenter : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	}

	void start () {

	}
}
