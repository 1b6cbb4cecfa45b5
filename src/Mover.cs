/*
 * Moves its object along x each frame at the shared static speed, which Start resets to 0. On
 * entering a GrassSet trigger, it spawns a new grass set grassDistance further along x.
 */
using UnityEngine;

public class Mover : MonoBehaviour {

	public  static float speed = 0;
	public GameObject grassSet;
	public float grassDistance;


	// Use this for initialization
	void Start () {
		speed = 0;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.right * speed * Time.deltaTime);	
	}

	void OnTriggerEnter2D (Collider2D other){

		if (other.tag == "GrassSet") {

			Vector3 grassPos = other.transform.position;
			grassPos = new Vector3(grassPos.x + grassDistance, grassPos.y, grassPos.z);
			Instantiate(grassSet.gameObject, grassPos, Quaternion.identity);
			
		}
		
	}
}
