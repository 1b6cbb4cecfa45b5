/*
 * Starts an endless iTween position punch when the object starts. The strength along x is random
 * between minPos and maxPos, and the duration is random between minTime and maxTime, so each copy
 * wobbles out of step with the others.
 */
using UnityEngine;
using System.Collections;

public class PunchPosition : MonoBehaviour {
    private Hashtable punchPositionHt = new Hashtable();
    private float randomPunchTime = 15;
    private float randomPunchPosition = 7;
    public float minPos = 0.01f;
    public float maxPos = 0.1f;

    public float minTime = 3f;
    public float maxTime = 6f;

    // use this for initialization
    void Start() {
        randomPunchTime = Random.Range(minTime, maxTime);
        randomPunchPosition = Random.Range(minPos, maxPos);

        punchPositionHt.Add("amount", new Vector3(randomPunchPosition, 0, 0));
        punchPositionHt.Add("time", randomPunchTime);
        punchPositionHt.Add("easeType", iTween.EaseType.easeInOutBounce);
        punchPositionHt.Add("looptype", iTween.LoopType.loop);
        iTween.PunchPosition(gameObject, punchPositionHt);
    }
}
