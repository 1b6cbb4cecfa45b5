using UnityEngine;

public class PrtController : MonoBehaviour {

	public static float rotation = 70f;
	// Use this for initialization
	void Start () {
		rotation = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate() {

		if(Mover.speed > 0){
			transform.Rotate(new Vector3(0, 0, 0));
		}
		else{
			transform.Rotate(new Vector3(70, 0, 0));
		}
	
	}



}
