/*
 * Spawns scenery ahead of this object on endless coroutine loops that Start begins: the three
 * grass prefabs repeat every spawnWait, one random plant spawns every spawnWait, and one random
 * tree spawns every treeSpawnWait. Each copy keeps its prefab's y and z, and its x is set to this
 * object's x plus the prefab's z plus a fixed offset. Each grass loop keeps its own sorting
 * counter so that consecutive copies of that grass alternate draw layers.
 */
using UnityEngine;
using System.Collections;

public class DecCreator : MonoBehaviour {

	public GameObject grass01;
	public GameObject grass02;
	public GameObject grass03;
	public GameObject[] treeSprite;
	public GameObject[] plantSprite;
	public float spawnWait = 3.0f;
	public float treeSpawnWait = 3.0f;

	// Use this for initialization
	void Start () {
		// Replaces the inspector value, so trees come twice as often as plants and grass; the
		// default spawnWait of 3 gives a tree every 1.5 s.
		treeSpawnWait = spawnWait/2.0f;
		StartCoroutine(createGrass01());
		StartCoroutine(createGrass02());
		StartCoroutine(createGrass03());
		StartCoroutine(createTree());
		StartCoroutine(createPlant());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator createTree() {

		int index = 0;
		int random = 0;

		while (true) {
			// Rerolls instead of repeating the previous pick, and a reroll happens without
			// yielding. Because index starts at 0, the first tree can only be element 0 when the
			// array has one entry, which also bypasses the repeat check. The array needs at least
			// one element.
			random = Random.Range(0, treeSprite.Length);
			if(random != index || treeSprite.Length == 1){
				index = random;
			}else{
				continue;
			}
			GameObject treeCreated = (GameObject)Instantiate (treeSprite[random], treeSprite[random].transform.position, Quaternion.identity);
			
			// Example: spawner at x 10 and prefab z 2 place the tree at x 17.
			Vector3 v = new Vector3(transform.position.x+treeCreated.transform.position.z+5.0f, treeCreated.transform.position.y ,treeCreated.transform.position.z);
			treeCreated.transform.position = v;
			yield return new WaitForSeconds (treeSpawnWait);
		}
	}
	
	IEnumerator createPlant() {

		int index = 0;
		int random = 0;
		
		while (true) {
			// Same no-repeat rule as createTree, applied to plants.
			random = Random.Range(0, plantSprite.Length);
			if(random != index || plantSprite.Length == 1){
				index = random;
			}else{
				continue;
			}
			GameObject plantCreated = (GameObject)Instantiate (plantSprite[random], plantSprite[random].transform.position, Quaternion.identity);
			
			// Plants use the same +5 offset as trees.
			Vector3 v = new Vector3(transform.position.x+plantCreated.transform.position.z+5.0f, plantCreated.transform.position.y ,plantCreated.transform.position.z);
			plantCreated.transform.position = v;
			yield return new WaitForSeconds (spawnWait);
		}
	}
	
	IEnumerator createGrass01() {

		int order = 0;
		
		while (true) {
			GameObject cloudCreated = (GameObject)Instantiate (grass01, grass01.transform.position, Quaternion.identity);
			
			// Grass spawns 15 units past the spawner plus the prefab's z, further out than trees
			// and plants.
			Vector3 v = new Vector3(transform.position.x+cloudCreated.transform.position.z+15.0f, cloudCreated.transform.position.y ,cloudCreated.transform.position.z);
			cloudCreated.transform.position = v;
			
			// ------------- Sorting ------------------- 
			
			if(cloudCreated.GetComponent<Renderer>().sortingOrder == order){
				cloudCreated.GetComponent<Renderer>().sortingOrder = order - 1;
			}
			
			order = cloudCreated.GetComponent<Renderer>().sortingOrder;
			
			yield return new WaitForSeconds (spawnWait);
		}
	}

	/// <summary>
	/// Same as createGrass01 for grass02, with its own order counter.
	/// </summary>
	IEnumerator createGrass02() {
		
		int order = 0;
		
		while (true) {
			GameObject cloudCreated = (GameObject)Instantiate (grass02, grass02.transform.position, Quaternion.identity);
			
			Vector3 v = new Vector3(transform.position.x+cloudCreated.transform.position.z+15.0f, cloudCreated.transform.position.y ,cloudCreated.transform.position.z);
			cloudCreated.transform.position = v;
			
			// ------------- Sorting ------------------- 
			
			if(cloudCreated.GetComponent<Renderer>().sortingOrder == order){
				cloudCreated.GetComponent<Renderer>().sortingOrder = order - 1;
			}
			
			order = cloudCreated.GetComponent<Renderer>().sortingOrder;
			
			yield return new WaitForSeconds (spawnWait);
		}
		
	}

	/// <summary>
	/// Same as createGrass01 for grass03, with its own order counter.
	/// </summary>
	IEnumerator createGrass03() {
		
		int order = 0;
		
		while (true) {
			GameObject cloudCreated = (GameObject)Instantiate (grass03, grass03.transform.position, Quaternion.identity);
			
			Vector3 v = new Vector3(transform.position.x+cloudCreated.transform.position.z+15.0f, cloudCreated.transform.position.y ,cloudCreated.transform.position.z);
			cloudCreated.transform.position = v;
			
			// ------------- Sorting ------------------- 
			
			if(cloudCreated.GetComponent<Renderer>().sortingOrder == order){
				cloudCreated.GetComponent<Renderer>().sortingOrder = order - 1;
			}
			
			order = cloudCreated.GetComponent<Renderer>().sortingOrder;
			
			yield return new WaitForSeconds (spawnWait);
		}
		
	}
}
