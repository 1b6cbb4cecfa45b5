/*
 * Moves an obstacle up and down between yMinPos and yMaxPos by ySpeed each physics step, starting
 * in a random direction and reversing at either limit. When shake is set, it also feeds
 * iTween.MoveUpdate a local x target of 1 over 16 s on every step.
 */
using UnityEngine;
using System.Collections;

public class Obst : MonoBehaviour {

	public float yMinPos;
	public float yMaxPos;
	
	public float ySpeed = 0.01f;
	
	private int yDirection = 1;
	
	public bool shake;
	public bool move = true;
	
	Hashtable cameraHt = new Hashtable();

	// Use this for initialization
	void Start () {
	
		cameraHt.Add("x", 1.0f);		
		cameraHt.Add("time", 16.0f);
		cameraHt.Add("islocal" , true);
		
		// Picks -1 or 1, the same way as in LifeController.
		yDirection = Random.Range(0,2)*2-1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate () {

		if (move) {
			transform.Translate (Vector3.up * ySpeed * yDirection);
		
			transform.position = new Vector3(transform.position.x, Mathf.Clamp (transform.position.y, yMinPos, yMaxPos),transform.position.z);
		
			// Exact equality works here because Clamp returns the limit itself once the position
			// passes it, which triggers the reversal.
			if(transform.position.y == yMinPos || transform.position.y == yMaxPos){
				yDirection = yDirection * -1;
			}
		}
		
		if (shake) {
			iTween.MoveUpdate (this.gameObject, cameraHt);
		}
	
	}
}
