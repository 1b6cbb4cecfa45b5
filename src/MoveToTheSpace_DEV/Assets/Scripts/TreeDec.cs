/*
 * While the static enablePlant is true, this spawns a random plant prefab every localSpeed
 * seconds. Each plant keeps its prefab's y and z but is moved ahead in x by its own z plus
 * treeXIndex. Start also sets spawnWait as localSpeed divided by Mover.speed.
 */
using UnityEngine;
using System.Collections;

public class TreeDec : MonoBehaviour 
{
	
	public 	GameObject[]		treeSprite;
	public  float       		treeXIndex  = 15;
	public 	static bool			enablePlant = false;
	public 	float	   			spawnWait   = 3;
	public 	float	   			localSpeed  = 16f; 
	
	// Use this for initialization
	void Start () {
		spawnWait = 1/Mover.speed * localSpeed;
		
		StartCoroutine(createGrass01());
	}
	
	IEnumerator createGrass01()
	{
		
		int random 					 = 0;
		
		while(true)
		{			
			if(enablePlant)
			{
				random              = Random.Range(0,treeSprite.Length);
				
				GameObject treeCreated = (GameObject)Instantiate(treeSprite[random], treeSprite[random].transform.position, Quaternion.identity);
				
				// Adding the prefab's z to x places deeper prefabs farther ahead, matching the
				// depth offset that TreeCreator uses.
				Vector3 pos = new Vector3(transform.position.x + treeCreated.transform.position.z + treeXIndex ,treeCreated.transform.position.y , treeCreated.transform.position.z );
				
				treeCreated.transform.position	= pos;
			}		
			yield return new WaitForSeconds(localSpeed);
		}
	}
}
