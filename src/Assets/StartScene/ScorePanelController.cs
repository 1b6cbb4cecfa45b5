using System.Collections;
using UnityEngine;

public class ScorePanelController : MonoBehaviour {
    Hashtable scaleHt = new Hashtable();

    // Use this for initialization
    void Start () {
        gameObject.SetActive (true);
        iTween.ScaleAdd (gameObject, scaleHt);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void Awake () {
        scaleHt.Add ("amount", new Vector3 (-2f, -2f));
        scaleHt.Add ("speed", 10f);
        scaleHt.Add ("easeType", iTween.EaseType.linear);
    }
}
