/*
 * Starts an endless iTween rotation punch about the world z axis when the object starts. The angle
 * is drawn from the minRotate to maxRotate range and the duration from the minTime to maxTime
 * range, so several objects sway out of step.
 */
using UnityEngine;
using System.Collections;

public class PunchRotate : MonoBehaviour {
	
	private Hashtable treePunchHt = new Hashtable();
	private float randomPunchTime = 15;
	private float randomPunchrotate = 7;
	public float minRotate = -1;
	public float maxRotate = -2;
	
	public float minTime = 10;
	public float maxTime = 15;
	
	// use this for initialization
	void Start () {
		
		randomPunchTime = Random.Range(minTime,maxTime);
		randomPunchrotate = Random.Range(minRotate,maxRotate);
		
		treePunchHt.Add("amount",new Vector3(0,0,randomPunchrotate));
		treePunchHt.Add("time", randomPunchTime);
		treePunchHt.Add("easeType",iTween.EaseType.easeInOutBounce);
		treePunchHt.Add("looptype",iTween.LoopType.loop);
		treePunchHt.Add("space",Space.World);
		iTween.PunchRotation(gameObject,treePunchHt);
	}
}
