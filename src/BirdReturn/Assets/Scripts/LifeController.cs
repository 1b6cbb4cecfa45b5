/*
 * Spins and drifts an object. When rotation is on, Update turns it around z at rotationSpeed
 * degrees per second in rotateDirection. When yMovement is on, Update also moves it 0.01 units
 * along its local right axis each frame, so the drift direction turns with the spin. The other
 * helpers change yForce, rotationSpeed and the direction fields that Update reads.
 */
using UnityEngine;
using System.Collections;

public class LifeController : MonoBehaviour {
	
	public bool gravity;
	public bool yMovement = true;
	public bool rotation = true;
	
	
	Hashtable rotateHt = new Hashtable();
	
	private int yDirection = 1;
	private int lastyDirection = 1;
	private int rotateDirection = 1;
	
	public float yForce = 150;
	public float xForce = 150;
	private float rotationSpeed = 100;
	
	// Use this for initialization
	void Start () {
		rotateHt.Add ("amount", new Vector3(0, 0, 720));
		rotateHt.Add ("speed", 250.0f);
		// Range(0,2) yields 0 or 1, so the result is -1 or 1 (0*2-1 or 1*2-1).
		yDirection = Random.Range(0,2)*2-1;
	}
	
	// Update is called once per frame
	void Update(){
		if(rotation){
			this.gameObject.transform.Rotate(0,0, Time.deltaTime*rotationSpeed*rotateDirection, Space.Self);
		}
		
		if(yMovement){
			// The step is per frame rather than scaled by deltaTime, so the drift speed follows
			// the frame rate.
			transform.Translate(Vector3.right * 0.01f * 1);
		}
	}
	
	/// <summary>
	/// With gravity off, the spin reverses once y goes above 2 or below -2; between -2 and 2 the
	/// last direction is kept.
	/// </summary>
	void setYDirection(){
		
		if(!gravity){
			if(transform.position.y > 2){
				rotateDirection = -1;
			}
			if(transform.position.y < -2){
				rotateDirection = 1;
			}
		}
	}
	
	void FixedUpdate(){
		
	}
	
	IEnumerator inverseDirection(){
		yield return new WaitForSeconds(5);
		yDirection = yDirection * -1;
	}
	
	IEnumerator incRotation(){
		yForce = 0.01f;
		yield return new WaitForSeconds(0.75f);
		rotationSpeed = 200;
		yForce = 0.01f;
	}
	
	
	void incRotation2() {
		float speed = 0;
		
		// Spins 150 degrees when yDirection changed since the last call and 225 otherwise.
		if(lastyDirection != yDirection){
			speed = 150;
		} else {
			speed = 225;
		}
		
		// The tween time is deltaTime*400; at 60 fps that is about 6.7 s.
		iTween.RotateAdd(this.gameObject, new Vector3(0,0,speed*rotateDirection), Time.deltaTime*400);
		
		lastyDirection = yDirection;
	}
	
	void decRotation() {
		rotationSpeed = 100;
		yForce = 20;
	}
}
