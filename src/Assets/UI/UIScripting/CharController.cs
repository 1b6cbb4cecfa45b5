/*
 * Controls the player in one season scene, with its saved progress keyed in PlayerPrefs by the
 * scene name. Start restores the saved level and gives five points per completed level. The first
 * tap launches the character and starts the world, and later taps push it upward. Passes score
 * through setPassValue, which can complete the level, while obstacle hits spend a life or end the
 * run. Both endings save through setProfileValue.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharController : MonoBehaviour {

    public Text score;
    public Text bestScore;
    private int pass=0;
    private int tempPass=0;
    public GameObject finalScorePanel;
    public Text collectedScore;
    public Text finalScore;
    public static bool ebableChar=false;
    public float upForce = 550f;
    public GameObject obstController;
    public int life=0;
    public Text lifeCounter;
    public GameObject scorePanel;
    public GameObject lifePanel;
    public GameObject levelPanel;
    public Image levelBorder;
    public Text levelText;
    public ParticleSystem lifeParticle;
    private int lifeCollected;
    private int level;
    private int thisTimeScore;
    public Text thisTimeScoreText;
    public GameObject levelUpPanel;
    private ObstacleController obstCtrl;
    private bool levelCompleted=false;
    public Text levelUpText;
    public GameObject mainCamera;
    private Vector2 vector= new Vector2(0,0);
    private bool ready;
    private int count;
    
    private int totalCount;
    
    public string levelName;
    
  // Use this for initialization
  void Start () {
  	levelName = Application.loadedLevelName;
  	print(levelName);
  	
  	count = PlayerPrefs.GetInt(levelName+"Count");
  	totalCount = PlayerPrefs.GetInt("Count");
  	totalCount ++;
	count ++;
	
  	if(PlayerPrefs.GetInt(levelName+"Level")==0){
  		level=1;
  		PlayerPrefs.SetInt(levelName+"Level",level);
  	}else{
  		// Each earlier level counts five points, so a stored level of 3 starts the run at pass 10.
  		// A stored 0 means a new scene, which starts at level 1 with pass 0.
  		pass = (PlayerPrefs.GetInt(levelName+"Level")-1)*5;
  		score.text = pass.ToString();
  		level = PlayerPrefs.GetInt(levelName+"Level");
  	}
  	
  	levelText.text = level.ToString();
  	
  	vector.y = upForce;
  	
  	// The flag is static and survives scene reloads, so it is cleared here for every new run.
  	ebableChar=false;
  	
  	obstCtrl = obstController.GetComponent<ObstacleController>();
  	print("enable in start :"+enabled);
  }
  
  // Update is called once per frame
  void Update () {
  			if(!levelCompleted){
			if(Input.GetButtonDown("Fire1")){
				if(ebableChar){
				// ready turns true 1.5 s after launch, so taps during the launch arc are ignored.
				// Each jump zeroes the velocity first so that every tap gives the same lift.
				if(ready){
					GetComponent<Rigidbody2D>().velocity = new Vector3(0,0,0); 
					GetComponent<Rigidbody2D>().AddForce(vector); 
				}		
				}else{
					// On the first tap the character gets a fixed diagonal push, and the movers,
					// tree and plant spawners and life spawns are switched on.
					Vector2 v3= new Vector2(0,0);
					v3.x = 2500;
					v3.y = 1750;
					GetComponent<Rigidbody2D>().velocity = new Vector3(0,0,0); 
					GetComponent<Rigidbody2D>().AddForce(v3); 
					ebableChar = true;
					Mover.speed = 4;
					TreeCreator.enableTree = true;
					TreeDec.enablePlant = true;
					obstCtrl.enableLife = true;
					StartCoroutine(createDelay());
				}
			}		
  		}
  }
  
  private void checkCollected(){
  }
  
  private void setProfileValue(){
    PlayerPrefs.SetInt(levelName+"Count",count);
    
    if(PlayerPrefs.GetInt(levelName+"score") < pass){
      PlayerPrefs.SetInt(levelName+"score",pass);
    }
    PlayerPrefs.SetInt(levelName+"collected",PlayerPrefs.GetInt(levelName+"collected")+tempPass);
    PlayerPrefs.SetInt(levelName+"Level",level);

    if(PlayerPrefs.GetInt("score") < pass){
      PlayerPrefs.SetInt("score",pass);
    }
    PlayerPrefs.SetInt("collected",PlayerPrefs.GetInt("collected")+tempPass);
    
    if(PlayerPrefs.GetInt("Level")<level){
    	PlayerPrefs.SetInt("Level",level);
    }
    PlayerPrefs.SetInt("Count",totalCount);
    // The season score is passed only when this run beats it, and 0 is passed otherwise.
    IAPController.setSeasonData(levelName, pass > IAPController.getSeasonScore(levelName) ? pass : 0, 1);
    IAPController.setSeasonCollected(levelName, tempPass);
  }
  
  void OnTriggerEnter2D(Collider2D other){
  
  	if(other.tag=="Obst"){
  		// With no spare life the run ends: spawning stops, progress is saved, the result panel is
  		// filled from the saved values and the character is destroyed.
  		if(life==0){
  				mainCamera.GetComponent<CameraController>().shake();
  				obstCtrl.enableLife = false;
  				obstCtrl.enableObst = false;
				setProfileValue();
				bestScore.text = PlayerPrefs.GetInt(levelName+"score").ToString();
				finalScore.text = pass.ToString();
				thisTimeScoreText.text = thisTimeScore.ToString();
				collectedScore.text = PlayerPrefs.GetInt(levelName+"collected").ToString();
				finalScorePanel.SetActive(true);
				ebableChar=false;
				Destroy(gameObject);
				checkCollected();
  		}else{
  			life--;
  			lifeCounter.text = life.ToString();
  			// A hit absorbed by a life still counts as a pass, after the obstacle's OBSTPASS child
  			// is switched off.
  			other.transform.parent.transform.FindChild("OBSTPASS").gameObject.SetActive(false);
  			setPassValue();
  		}
  	}
  	
  	if(other.tag=="Life"){
  		lifeCollected++;
  		// A life is granted on every fifth pickup, for example the 5th and the 10th.
  		if(lifeCollected%5==0){
  			life++;
  		}
  		lifeCounter.text = life.ToString();
  		ParticleSystem p = (ParticleSystem)Object.Instantiate(lifeParticle,other.transform.position,Quaternion.identity);
  		p.Emit(5);
  		Destroy(other.gameObject);
  	}
  }
  
  private void setPassValue(){
  		pass++;
		tempPass++;
		thisTimeScore++;
		// The level completes when this run's passes reach the stored level times five, so a
		// stored level of 2 needs 10 passes.
		if(tempPass == (PlayerPrefs.GetInt(levelName+"Level")) * 5){
			level++;
			setProfileValue();
			levelUpPanel.SetActive(true);
			levelCompleted = true;
			ebableChar=false;
  				obstCtrl.enableLife = false;
  				obstCtrl.enableObst = false;
			levelUpText.text = PlayerPrefs.GetInt(levelName+"Level").ToString();
			// setProfileValue has already stored the new level, so the divisor is the old level
			// times five and the bar fills exactly. Going from level 2 to 3 gives 10 / ((3 - 1) *
			// 5) = 1.
			levelBorder.fillAmount = (tempPass)/((PlayerPrefs.GetInt(levelName+"Level")-1)*5f);
			levelText.text = level.ToString();
			score.text = pass.ToString();
			StartCoroutine(goOutChar());
			checkCollected();
		}else{
			levelText.text = level.ToString();
			score.text = pass.ToString();
			Hashtable h1 = new Hashtable();
              h1.Add("from",levelBorder.fillAmount);
              // Tweens the bar over 0.25 s toward this run's share of the target. For example, 4
              // passes at level 2 gives 4 / 10 = 0.4, with each step sent to setLevelBorderByHt.
              h1.Add("to",(tempPass)/((PlayerPrefs.GetInt(levelName+"Level"))*5f));
              h1.Add("time",0.25f);
              h1.Add("onupdatetarget",gameObject);
              h1.Add("onupdate","setLevelBorderByHt");
              iTween.ValueTo(levelBorder.gameObject,h1);
		}
  }
  
  private void setLevelBorderByHt(float border){
  	print("border :"+border);
  	levelBorder.fillAmount= border;
  }
  
  void OnTriggerExit2D(Collider2D other){
  	if(other.tag=="Pass"){
  		setPassValue();
	}
  }
  
  private IEnumerator createDelay(){
  	yield return new WaitForSeconds(1.5f);
  	ready = true;
  }
  
  private IEnumerator goOutChar(){
  		yield return new WaitForSeconds(1);
  		print("delayForLevelUp");
		// Reuses the jump vector as a sideways push. Taps no longer use it, because Update ignores
		// input once levelCompleted is set.
		vector.x = 4000;
		vector.y = 0;
		GetComponent<Rigidbody2D>().velocity = new Vector3(0,0,0); 
		GetComponent<Rigidbody2D>().AddForce(vector); 
}

  private void showUnlockScene(){
  	Application.LoadLevel("UnlockSeasion");
  }
  
}
