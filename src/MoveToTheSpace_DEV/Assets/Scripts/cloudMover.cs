/*
 * Every spawnWait seconds, this spawns a random cloud sprite 10 units ahead of this object, at z 5
 * and a random y that differs from the last one. It parents the cloud to this object and, if
 * asked, gives it a random alpha between opacityMin and opacityMax.
 */
using UnityEngine;
using System.Collections;

public class cloudMover : MonoBehaviour {
	
	public bool 	   randomOpacity =  false;
	public GameObject[]		sprites;
	public float	   yMin			= -2;
	public float	   yMax			= 2;
	public float	   spawnWait 	= 0.25f;
	public  float 	   opacityMin	= 0.10f;
	public  float 	   opacityMax	= 0.6f;
	
	// Use this for initialization
	void Start () {
		
		StartCoroutine(createCloud());
		
	}
		
	IEnumerator createCloud()
	{
		// Starting at -4, outside the default range of -2 to 2, lets the first pick pass the
		// repeat check.
		float yIndex = -4;
		while(true)
		{
			GameObject cloudCreated = (GameObject)Instantiate(sprites[Random.Range(0, sprites.Length)], transform.position, Quaternion.identity);
			
			if(randomOpacity)
			{
				float opacity = Random.Range(opacityMin,opacityMax);
				
				// The r, g and b values are copied and a new alpha is set on top, so only the
				// opacity changes.
				Color color = new Color(cloudCreated.GetComponent<SpriteRenderer>().color.r,cloudCreated.GetComponent<SpriteRenderer>().color.g,cloudCreated.GetComponent<SpriteRenderer>().color.b); 
				color.a 	= opacity;
				
				cloudCreated.GetComponent<SpriteRenderer>().color = color;
			}
			
			
			float yPosition;
			while(true)
			{
				 yPosition = Random.Range( yMin,  yMax);
				
				// The float Random.Range includes both ends, so when yMin equals yMax every pick
				// matches and only the second test ends the loop.
				if(yIndex != yPosition || yMin == yMax)
				{
					yIndex = yPosition;
					break;
				}
			}
			
			
			Vector3 pos = new Vector3(transform.position.x + 10 ,yPosition,5); 
			
			cloudCreated.transform.position	= pos;
			
			// Setting Transform.parent keeps the world position just assigned, and the cloud then
			// moves with this object.
			cloudCreated.gameObject.transform.parent 	= gameObject.transform;
			
			yield return new WaitForSeconds(spawnWait);
		}
	}
}
