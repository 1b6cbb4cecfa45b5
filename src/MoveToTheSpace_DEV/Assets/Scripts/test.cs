/*
 * On Start, shrinks the button by 0.5 in x and y at speed 2, with linear easing, through
 * iTween.ScaleAdd.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class test : MonoBehaviour {
	
	public GameObject button;
	
	private Hashtable ht 		= new Hashtable();
	private Hashtable scaleHt 	= new Hashtable();
	
	
	void Awake()
	{
		ht.Add("speed", 4f);
		ht.Add("amount", transform.right * 1);
		
		scaleHt.Add("amount", 		new Vector3(-0.5f,-0.5f,0));
		scaleHt.Add("speed", 		2);
		scaleHt.Add("easeType", 		iTween.EaseType.linear);
	}
	
	// Use this for initialization
	void Start () {
		
		iTween.ScaleAdd(button.gameObject,scaleHt);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
