/*
 * Runs the season-unlock screen. Start fades the panel in and, if some season is still locked and
 * enough has been collected, removes one button per unlocked season and gathers the sprites of
 * seasons still locked. Tapping a button pays the collected cost, fills a 5-second wait border,
 * then unlocks a randomly chosen locked season. The pressed button turns 90° edge-on, swaps to
 * that season's sprite, and turns another 90°. seasionIndexForUnlock carries the chosen index from
 * waitingIsDone to showUnlockedSeasion. Only readyForUnlock sets seasionUnlockEnable to true, so
 * one unlock can happen per scene load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Soomla.Store;


public class SeasionUnlockController : MonoBehaviour {
	
	public 	Text unlockText;
	public 	Text collectedVal;
	public 	Text collectedMsg;
	
	public GameObject mainButton;
	
	public List<Sprite> spriteList;
	/// <summary>
	/// This list holds only sprites whose names are seasons still locked, and the random pick in
	/// waitingIsDone draws from it.
	/// </summary>
	private List<Sprite> spriteListTemp = new List<Sprite>();
	private Hashtable sourceButtonMoveHt = new Hashtable();
	private Hashtable targetButtonMoveHt = new Hashtable();
	
	public Button b;
	public Button b2;
	public Image image ;
	
	int seasionIndexForUnlock;
	
	public List<GameObject> buttonList;
	
	
	private bool seasionUnlockEnable;
	public Image fadeInImage;
	public Image fadeInImage2;
	
	public GameObject seasionsButtons;
	public GameObject unlockPanel;
	
	public Image lifeBorder;
  
    public GameObject waitPanel;
	void Awake()
	{
		
		// The first turn brings the button edge-on at 90° over 0.6 s, then calls
		// showUnlockedSeasion, so the sprite swap happens while the image can't be seen.
		sourceButtonMoveHt.Add("amount", new Vector3(0, 90, 0));
		sourceButtonMoveHt.Add("time", 0.6f);
		sourceButtonMoveHt.Add("easeType", iTween.EaseType.easeInCirc);
		sourceButtonMoveHt.Add("oncomplete", "showUnlockedSeasion");
		sourceButtonMoveHt.Add("oncompletetarget", this.gameObject);
		
		
		// The second 90° turn finishes the 180° flip; the -1 x scale set in showUnlockedSeasion
		// keeps the new sprite from showing mirrored.
		targetButtonMoveHt.Add("amount", new Vector3(0, 90, 0));
		targetButtonMoveHt.Add("time", 1f);
		targetButtonMoveHt.Add("easeType", iTween.EaseType.easeOutCirc);
		
	}
	
	// Use this for initialization
	void Start () {
		seasionsButtons.SetActive(false);
		
		StartCoroutine(fadeInUnlockPanel());
		
		iTween.ScaleAdd(unlockPanel.gameObject,new Vector3(-2,-2,0),0.5f);
		
		if(validate())
		{
			seasionsButtons.SetActive(true);
			
			int unlockedSeasion 			= checkSeasion();
			
			int temp;
			
			// Buttons are removed from the end of the list: with 2 seasons unlocked and 7 buttons,
			// 5 remain. buttonList must hold at least that many.
			for(int i=0;i< unlockedSeasion; i++)
			{
				temp = buttonList.Count - 1;
				Destroy(buttonList[temp].gameObject);
				buttonList.RemoveAt(temp);
			}
			
			if(spriteList.Count > 0)
			{
				foreach(Sprite s in spriteList)
				{															
					
					// Sprite names must match the season keys ("SeasionN"), because the same name
					// is later passed to unlockSeason.
					if(!IAPController.getSeasonStatus(s.name))
					{
						spriteListTemp.Add(s);
					}
				}
			}
		}
		
		// This runs whether or not validate passed, so the unlock buttons are armed either way.
		readyForUnlock();
	}
	
	
	private IEnumerator fadeInUnlockPanel()
	{
		CanvasGroup c 			= unlockPanel.gameObject.GetComponent<CanvasGroup>();
		
		// increase the opacity 
		while (c.alpha < 1) 
		{
			c.alpha += Time.deltaTime * 2f;
			yield return null;
		}
	}
	private IEnumerator fadeOutUnlockPanel()
	{
		CanvasGroup c 	= unlockPanel.gameObject.GetComponent<CanvasGroup>();
		
		// decrease the opacity 
		while (c.alpha > 0) 
		{
			c.alpha -= Time.deltaTime * 2f;
			yield return null;
		}
	}
	
	
	/// <summary>
	/// Returns true while some checked season is still locked, and false once all are unlocked,
	/// showing or hiding unlockText as a side effect. With seasonsCount 8, seasions 1 to 7 are
	/// checked, and a count of 7 means all are unlocked.
	/// </summary>
	private bool isAllSeasonsAreUnlocked()
	{		
		int unlockedSeasion = checkSeasion();
		
		if(unlockedSeasion == SplashController.seasonsCount - 1)
		{
			unlockText.gameObject.SetActive(false);
			
			return false;
		}
		
		unlockText.gameObject.SetActive(true);
		return true;
	}
	
	
	private bool validate()
	{
		if(isAllSeasonsAreUnlocked())
		{
			// The running total from IAPController must reach valueForUnlockSeason; if it falls
			// short, the buttons are hidden and collectedMsg is shown.
			if(IAPController.getTotalVal() >= SplashController.valueForUnlockSeason)
			{
				return true;
			}
			else
			{
				seasionsButtons.SetActive(false);
				collectedMsg.gameObject.SetActive(true);
				unlockText.gameObject.SetActive(false);
				
				return false;
			}
		}
		return false;
	}
	
	private void readyForUnlock()
	{
		fadeInImage.gameObject.SetActive(false);
		fadeInImage2.gameObject.SetActive(false);
		
		seasionUnlockEnable = true;
	}
	
	
	private int checkSeasion()
	{
		int unlockedSeasion = 0;
		
		// Counts keys from "Seasion1" to "Seasion(seasonsCount-1)"; a key equal to seasonsCount
		// itself is not checked.
		for (int i = 1; i < SplashController.seasonsCount; ++i)
		{
			if(IAPController.getSeasonStatus("Seasion" + i))
			{
				unlockedSeasion++;
			}
		}
		
		return unlockedSeasion;
	}
	
	
	private void showUnlockedSeasion()
	{
		b.image.sprite 				= spriteListTemp[seasionIndexForUnlock];
		b.transform.localScale 		= new Vector3(-1, 1, 1);
		
		// The size is forced to 128×128 so every swapped sprite fills the button the same way.
		b.image.rectTransform.sizeDelta = new Vector2(128, 128);
		
		iTween.RotateAdd(b.gameObject,targetButtonMoveHt);
		
	}
	
	/// <summary>
	/// The flag blocks repeat taps. The pressed button is kept in b for the later animations, and
	/// the collected cost is taken right away, before the 5 s wait.
	/// </summary>
	public void unlock(Button button)
	{
		if(seasionUnlockEnable)
		{
			seasionUnlockEnable = false;
			
			mainButton.SetActive(false);		
			waitPanel.SetActive(true);
			
			b = button;
			
			setLifeBorder();
			
			IAPController.takeCollectedForSeasonUnlock();
		}
	}
	
	/// <summary>
	/// Fills lifeBorder from 0 to 1 over 5 s by sending each value to setLifeBorderByHt, then calls
	/// waitingIsDone.
	/// </summary>
	public void setLifeBorder()
	{
		Hashtable ht = new Hashtable();
		
		ht.Add("from", 0);
		ht.Add("to", 1);
		ht.Add("time", 5f);
		ht.Add("onupdatetarget", this.gameObject);
		ht.Add("onupdate", "setLifeBorderByHt");
		ht.Add("oncompletetarget", this.gameObject);
		ht.Add("oncomplete", "waitingIsDone");
		
		iTween.ValueTo(lifeBorder.gameObject,ht);
	}
	
	private void setLifeBorderByHt(float border)
	{
		lifeBorder.fillAmount = border;
	}
	
	/// <summary>
	/// If no locked sprites were gathered, nothing here runs, so waitPanel stays up and mainButton
	/// stays hidden.
	/// </summary>
	private void waitingIsDone()
	{
		if(spriteListTemp.Count > 0)
		{
			// The upper bound of the int Random.Range is exclusive: a Count of 3 gives 0, 1 or 2.
			seasionIndexForUnlock 				= Random.Range(0,spriteListTemp.Count);
			
			string seasionName 					= spriteListTemp[seasionIndexForUnlock].name;
			iTween.RotateAdd(b.gameObject,sourceButtonMoveHt);
			
			seasionToUnlock(seasionName);	
			
			
            waitPanel.SetActive(false);
			mainButton.SetActive(true);
		}
	}
	
	private void seasionToUnlock(string seasionName )
	{
		print("... Going To Tacking Collected In Seasons Unlock ... ");
		print  ("... Going To Unlocking Season In Seasons Unlock  ...");
		
		IAPController.unlockSeason(seasionName);
	}
	
	public void goMain()
	{
		StartCoroutine(fadeOutUnlockPanel());
		
		iTween.ScaleAdd(unlockPanel.gameObject,new Vector3(2,2,0),1f);
		StartCoroutine(createDelayForFadeOut());
	}
	
	
	private IEnumerator createDelayForFadeOut()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}
	
	
	
	private void setUnlockTextPosition(Vector2 position) 
	{
		unlockText.rectTransform.anchoredPosition = position;
	}
	
	private void setmainButtonPosition(Vector2 position) 
	{
		mainButton.GetComponent<RectTransform>().anchoredPosition = position;
	}	
	
	private void unlockTextEnter(Vector2 position) 
	{		
		unlockText.GetComponent<RectTransform>().anchoredPosition = position;
	}
	
	/// <summary>
	/// Returns true as soon as any key from "Seasion1" to "Seasion(seasonsCount-1)" is still
	/// locked.
	/// </summary>
	public bool checkSeasionForUnlock()
	{
		for (int i = 1; i < SplashController.seasonsCount; ++i)
		{
			if(!IAPController.getSeasonStatus("Seasion" + i))
			{
				return true;
			}
		}
		
		return false;		
	}
}
