/*
 * Gives the cloud a constant random velocity along its negative right axis.
 */
using UnityEngine;

public class CloudController : MonoBehaviour {

  private float speed;

  // Use this for initialization
  void Start () {    
    speed = Random.Range(-0.1f,-0.2f);
   GetComponent<Rigidbody2D>().velocity = transform.right*speed;
  }
}
