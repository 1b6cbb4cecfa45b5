/*
 * Builds two iTween punch-position tables once in Awake: a strong three-second shake and a lighter
 * one-second shake mostly along x. shake and smallShake replay them on the camera, and because
 * Awake runs first, the tables are filled before any call.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {
  private Hashtable cameraHt = new Hashtable();
  private Hashtable cameraSmallShakeHt = new Hashtable();
  public float xShake = 3; 
  public float yShake = 1; 
  public float zShake = 1; 
  // Use this for initialization
  void Start () {

  }

  void Awake(){
    cameraHt.Add("amount",new Vector3(xShake,yShake,zShake));
    cameraHt.Add("time",3f);
    cameraHt.Add("easeType",iTween.EaseType.linear);
  
    cameraSmallShakeHt.Add("amount",new Vector3(1,0,0.3f));
    cameraSmallShakeHt.Add("time",1f);
    cameraSmallShakeHt.Add("easeType",iTween.EaseType.linear);
  }

  public void shake(){   
    iTween.PunchPosition(gameObject,cameraHt);
  }
  
  public void smallShake(){   
    iTween.PunchPosition(gameObject,cameraSmallShakeHt);
  }
}
