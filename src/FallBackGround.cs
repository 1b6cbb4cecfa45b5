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
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
		}
		else{
			transform.eulerAngles = new Vector3(70, transform.eulerAngles.y, transform.eulerAngles.z);
		}
	
	}



}
