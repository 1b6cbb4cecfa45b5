/*
 * Spawns obstacles and life pickups ahead of this object. Start saves the scene name and starts
 * createObstacle3 and createLife. createObstacle3 spawns a random obstacle at a random height and
 * tilt every spawnWait while enableObst is on and Mover.speed is 4. While enableLife is on,
 * createLife spawns 10 pickups at a quarter of that interval. It then waits and turns obstacles
 * back on if checkChar passes. The two flags are the state that the coroutines and checkChar
 * share.
 */
using UnityEngine;
using System.Collections;

public class ObstacleController : MonoBehaviour {
	
	public float yMinPos;
	public float yMaxPos;
	
	public float yLifeMinPos;
	public float yLifeMaxPos;
	
	public float minRotation;
	public float maxRotation;
	
	public GameObject[] obstacle;
	
	public bool enableObst;
	
	public GameObject life;
	public bool enableLife;
	
	public float spawnWait = 3.0f;
	
	/// <summary>
	/// Saved in Start for createObstacle, which builds a PlayerPrefs key from it.
	/// </summary>
	private string levelName = string.Empty;
	
	// Use this for initialization
	void Start () {

		levelName = Application.loadedLevelName;

		StartCoroutine(createObstacle3 ());
		StartCoroutine(createLife ());
		
	}
	
	void FixedUpdate () {
	
	}
	
	bool getEnableObst () {
		return enableObst;
	}
	

	IEnumerator createObstacle3 () {
		int distance = 15;
		
		while (true) {

			// When this check fails, the loop still waits spawnWait, so spawning resumes up to one
			// interval after the conditions hold.
			if(enableObst && Mover.speed == 4){
				float randomRotation = Random.Range (minRotation, maxRotation);
				float yPosRandom = Random.Range (yMinPos, yMaxPos);
				
				int random = Random.Range(0, obstacle.Length);
				
				GameObject obstacleCreated = (GameObject)Instantiate (obstacle[random], obstacle[random].transform.position, Quaternion.identity);
				
				// Spawns at x = spawner x + prefab z + distance, at a random height between
				// yMinPos and yMaxPos.
				Vector3 v = new Vector3(transform.position.x+obstacleCreated.transform.position.z+distance, yPosRandom ,obstacleCreated.transform.position.z);
				obstacleCreated.transform.position = v;
				obstacleCreated.transform.rotation = Quaternion.Euler (0, 0, randomRotation);
			}
			yield return new WaitForSeconds (spawnWait);
		}
		
	}
	
	
	/// <summary>
	/// Spawns obstacles in batches of the saved level number times 5; a stored level of 2 gives 10.
	/// After each batch it turns obstacles off, waits 2×spawnWait, and starts a life run or stops.
	/// A missing key reads as 0, so the batch ends before anything spawns.
	/// </summary>
	IEnumerator createObstacle () {
		
		int count = 0;
		
		while (true) {
			
			if (enableObst) {
				
				if (count >= PlayerPrefs.GetInt (levelName + "Level") * 5) {
					count = 0;
					
					enableObst = false;
					
					yield return new WaitForSeconds (spawnWait * 2);
					if (checkChar ()) {
						enableLife = true;
						StartCoroutine (createLife ());
						// Skips the bottom wait; with enableObst now off, the loop idles until
						// createLife turns it back on.
						continue;
					} else {
						break;
					}
					
				} else {
					float randomRotation = Random.Range (minRotation, maxRotation);
					float yPosRandom = Random.Range (yMinPos, yMaxPos);
					
					int random = Random.Range(0, obstacle.Length);
					
					GameObject obstacleCreated = (GameObject)Instantiate (obstacle[random], obstacle[random].transform.position, Quaternion.identity);
					
					Vector3 v = new Vector3(transform.position.x+obstacleCreated.transform.position.z+15.0f, yPosRandom ,obstacleCreated.transform.position.z);
					obstacleCreated.transform.position = v;
					obstacleCreated.transform.rotation = Quaternion.Euler (0, 0, randomRotation);
					
					count++;
				}
			}
			yield return new WaitForSeconds (spawnWait);
		}
		
	}
	
	IEnumerator createLife () {
		
		int count = 0;
		
		while (true) {
			
			if (enableLife) {
				
				// The count is checked before spawning, so each run yields exactly 10 pickups,
				// 0.75 s apart with the default spawnWait of 3.
				if (count >= 10) {
					count = 0;
					
					enableLife = false;
					break;
				}
				
				float yPosRandom = Random.Range (yLifeMinPos, yLifeMaxPos);
				
				GameObject obstacleCreated = (GameObject)Instantiate (life, life.transform.position, Quaternion.identity);
				
				Vector3 v = new Vector3(transform.position.x+obstacleCreated.transform.position.z+15.0f, yPosRandom ,obstacleCreated.transform.position.z);
				obstacleCreated.transform.position = v;
				// The tilt is deltaTime*10 degrees, a small angle that depends on the frame rate.
				obstacleCreated.transform.rotation = Quaternion.Euler (0, 0, Time.deltaTime * 10);
				
				count++;
			}
			yield return new WaitForSeconds (spawnWait/4);
		}
		
		// With the default spawnWait, this waits 9 s before obstacles may resume.
		yield return new WaitForSeconds (spawnWait * 3);
		
		if (checkChar ()) {
			enableObst = true;
		}
	}
	
	private bool checkChar () {
		// Turns both spawners off when CharController.ebableChar is false, so no coroutine here
		// spawns again unless a flag is set elsewhere.
		if (!CharController.ebableChar) {
			enableLife = false;
			enableObst = false;
			return false;
		} 
		return true;
	}

	/// <summary>
	/// Spawns every 1.5 s while enableObst is on, with no batch limit and independent of spawnWait.
	/// </summary>
	IEnumerator createObstacle2 () {
		
		print ("enableObst : " + enableObst);
		
		int count = 0;
		
		while (true) {
		
			if (enableObst) {

				float randomRotation = Random.Range (minRotation, maxRotation);
				float yPosRandom = Random.Range (yMinPos, yMaxPos);

				int random = Random.Range(0, obstacle.Length);

				GameObject obstacleCreated = (GameObject)Instantiate (obstacle[random], obstacle[random].transform.position, Quaternion.identity);
				
				Vector3 v = new Vector3(transform.position.x+obstacleCreated.transform.position.z+15.0f, yPosRandom ,obstacleCreated.transform.position.z);
				obstacleCreated.transform.position = v;
				obstacleCreated.transform.rotation = Quaternion.Euler (0, 0, randomRotation);

				count++;

			}
			yield return new WaitForSeconds (1.5f);
		}
		
	}
	
}
