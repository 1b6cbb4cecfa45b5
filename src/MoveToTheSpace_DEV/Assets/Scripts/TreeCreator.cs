/*
 * While the static enableTree is true, this spawns a random tree prefab every treeSpawnWait
 * seconds, at a random depth z. A tree is placed z + treeXIndex ahead of this object and lower on
 * the screen the farther back it sits. Its sorting order puts nearer trees over farther ones, and
 * later trees over earlier ones at the same depth. Both the prefab and the depth are redrawn until
 * they differ from the previous pick.
 */
using UnityEngine;
using System.Collections;

public class TreeCreator : MonoBehaviour {
	
	public 	GameObject[]		treeSprite;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(createTree());

	}
	
	void Awake()
	{		
		treePunchHt.Add("amount",			new Vector3(0,0,7));
		treePunchHt.Add("time",				15f);
		treePunchHt.Add("easeType", 		iTween.EaseType.linear);
		treePunchHt.Add("looptype", 		iTween.LoopType.loop);
	}
	
	public static bool enableTree = false;
	public bool 	   zPositionCorrection =  false;
	public float	   treeSpawnWait       =  3;
	public int		   zMin				   =  11;
	public int		   zMax				   =  25;
	public float       treeXIndex          =  5;
	
	private Hashtable treePunchHt = new Hashtable();
	
	
	IEnumerator createTree()
	{
			
		int		index 			= 0;
		int		random 			= 0;
		int		zIndex 			= 0;
		int		zRandom 		= 0;
		
		float 	yPosition 		= 0;
		
		int 	sortingOrder 	= 0;
		
		while(true)
		{
			
			if(enableTree)
			{
				if(sortingOrder < -1000)
				{
					sortingOrder = 0;
				}
				
				while(true)
				{
					random 	 = Random.Range(0,treeSprite.Length);
					
					// Redraws until the pick differs from the last one; with a single prefab, any
					// pick is accepted so the loop can end.
					if(random != index || treeSprite.Length == 1)
					{
						index = random;
						break;
					}
				}
				
				
				
				while(true)
				{
					// The upper bound is exclusive: zMin 11 and zMax 25 give 11 to 24. When the
					// range holds one value, the second test ends the loop.
					zRandom         = Random.Range(zMin,zMax);
					
					if(zIndex != zRandom || zMax - zMin <= 1)
					{
						zIndex = zRandom;
						break;
					}
				}
				
				
				
				float temp = zIndex - 10;
				
				
				GameObject 	treeCreated = (GameObject)Instantiate(treeSprite[random], treeSprite[random].transform.position, Quaternion.identity);
				
				if(zIndex >= 19 && zPositionCorrection)
				{
					// For z = 20, temp is 10, so y = -10 - 4 + 4 = -10; without the correction it
					// would be -14.
					yPosition   = - temp - 4 + (zIndex/5f);
				}
				else
				{
					yPosition   = - temp - 4;
				}
				
				Vector3 pos = new Vector3(transform.position.x + zIndex + treeXIndex,yPosition,zIndex);
				
				treeCreated.transform.position	= pos;
				
				// For z = 20 and a counter of -3, the order is -(60 - 3) = -57. The falling
				// counter lifts later trees, and it resets once it drops below -1000.
				treeCreated.GetComponent<Renderer>().sortingOrder = -(zIndex * 3 + sortingOrder);
				
				sortingOrder--;
			}	
			yield return new WaitForSeconds(treeSpawnWait);
		}
	}
}
