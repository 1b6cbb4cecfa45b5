/*
 * Destroys any object tagged "Cloud" whose 2D collider enters this trigger.
 */
using UnityEngine;

public class CloudDestroyer : MonoBehaviour {
	
	void OnTriggerEnter2D (Collider2D other) {
		if(other.tag == "Cloud"){
			Destroy(other.gameObject);
		}
		
	}
}
