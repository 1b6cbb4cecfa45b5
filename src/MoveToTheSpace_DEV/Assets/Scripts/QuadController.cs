/*
 * Scrolls this renderer's texture sideways to make a moving background. Each frame, while
 * Mover.speed is at least 4, backgroundSpeed grows by rate × 0.001, and that value, wrapped with %
 * 1, becomes the texture's x offset.
 */
using UnityEngine;

public class QuadController : MonoBehaviour {
	
	public Renderer background;
	public float yOffet;
	float backgroundOffset;
	
	
	public bool isQuadSetting = false;
	public float backgroundSpeed = 0.01f;
	
	public string sortingLayer = "Q";
	public int sortingOrder = 1;
	
	public float rate = 1f;
	
	// Use this for initialization
	void Start () {
		background  	 = GetComponent<Renderer>();
		
		GetComponent<Renderer>().sortingLayerName 	= sortingLayer;
		GetComponent<Renderer>().sortingOrder 		= sortingOrder;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Mover.speed >= 4)
		{
			// This grows once per frame, so it depends on frame rate: at 60 fps with rate 1, it
			// rises by 0.06 each second.
			backgroundSpeed = backgroundSpeed + rate * 0.001f;
		}
		
		backgroundOffset 						= backgroundSpeed ;
		// The offset is backgroundSpeed itself, not an accumulated sum, so the texture scrolls
		// only while the speed keeps growing; % 1 wraps 2.35 to 0.35.
		background.material.mainTextureOffset 	= new Vector2(backgroundOffset%1, yOffet ); 

	}
	
	
	private void increaseMoverSpeed(float speed)
	{
		backgroundOffset 						= speed;
		background.material.mainTextureOffset 	= new Vector2(backgroundOffset%1, yOffet ); 
	}
}
