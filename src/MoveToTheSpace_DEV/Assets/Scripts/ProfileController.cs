/*
 * Fills the profile screen with stored progress: for each season key "Seasion1", "Seasion2" and so
 * on, it shows the collected count, best score and play count read from IAPController, plus totals
 * gathered across SplashController.seasonsCount seasons. Start computes the totals first, writes
 * every text field, then fades and shrinks the info panel into view. Leaving runs the reverse
 * animation and loads the MainMenu scene after a short delay. resetProfile hands the reset to
 * IAPController and reloads the main menu straight away, so this screen's texts are never
 * refreshed in place.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Soomla.Store;


public class ProfileController : MonoBehaviour
{
	/// <summary>
	/// The totals row is filled from the sums that setTotalVal builds, not from any single season.
	/// </summary>
	public Text totalCollectedTxt;
	public Text totalBestScoreTxt;
	public Text totalCountTxt;
	

	/// <summary>
	/// The rows for seasions 1 to 7 each show collected, best score and play count for the matching
	/// "SeasionN" key.
	/// </summary>
	public Text seasion1CollectedTxt;
	public Text seasion1BestScoreTxt;
	public Text seasion1CountTxt;

	public Text seasion2CollectedTxt;
	public Text seasion2BestScoreTxt;
	public Text seasion2CountTxt;

	public Text seasion3CollectedTxt;
	public Text seasion3BestScoreTxt;
	public Text seasion3CountTxt;
	

	public Text seasion4CollectedTxt;
	public Text seasion4BestScoreTxt;
	public Text seasion4CountTxt;

	public Text seasion5CollectedTxt;
	public Text seasion5BestScoreTxt;
	public Text seasion5CountTxt;
	

	public Text seasion6CollectedTxt;
	public Text seasion6BestScoreTxt;
	public Text seasion6CountTxt;

    public Text seasion7CollectedTxt;
    public Text seasion7BestScoreTxt;
    public Text seasion7CountTxt;


    /// <summary>
    /// Season 8 has only a collected field, and setProfileValue fills just this one for it.
    /// </summary>
    public Text seasion8CollectedTxt;


	public GameObject profilePanel;
	public Text profileLevel;

	public GameObject infoPanel;

	/// <summary>
	/// The totals are built up with +=, so setTotalVal must run only once per instance; a second
	/// call would double every total.
	/// </summary>
	private int totalCount = 0;
	private int totalCollected = 0;
	private int totalBest = 0;
	
	void Start()
	{
		setProfileValue();
		showProfileWindow();
		StartCoroutine(fadeInInfoPanel());
		// Adding -2 to the x and y scale over 0.5 s runs alongside the fade; goMainMenu adds +2
		// back on the way out.
		iTween.ScaleAdd(infoPanel.gameObject,new Vector3(-2,-2,0),0.5f);
	}
	
	private IEnumerator fadeInInfoPanel()
	{
		// infoPanel must carry a CanvasGroup, because the fade works only through its alpha.
		CanvasGroup c 			= infoPanel.gameObject.GetComponent<CanvasGroup>();
		
		// increase the opacity 
		while (c.alpha < 1) 
		{
			// At 2 units per second, the alpha goes from 0 to 1 in about 0.5 s, the same length as
			// the scale animation in Start.
			c.alpha += Time.deltaTime * 2f;
			yield return null;
		}
	}
	
	private IEnumerator fadeOutInfoPanel()
	{
		CanvasGroup c 	= infoPanel.gameObject.GetComponent<CanvasGroup>();
		
		// decrease the opacity 
		while (c.alpha > 0) 
		{
			// Going from 1 to 0 takes about 0.5 s, which matches the wait in createDelayForFadeOut
			// before the scene changes.
			c.alpha -= Time.deltaTime * 2f;
			yield return null;
		}
	}
	
	private void setTotalVal()
	{
		// One slot per season collects the scores so the best can be taken in a single Mathf.Max
		// call; with zero seasons, Unity's Mathf.Max returns 0.
		float[] seasonScoreArray = new float[SplashController.seasonsCount];
		
		int tempVal = 0;
		for(int i =0;i<SplashController.seasonsCount;i++)
		{
			// The keys are one-based, so i = 0 reads "Seasion1".
			tempVal = i +1;
			
			totalCount		+= IAPController.getSeasonCount("Seasion" + tempVal);			
			totalCollected 	+= IAPController.getSeasonCollected("Seasion" + tempVal);
			
			seasonScoreArray[i] = IAPController.getSeasonScore("Seasion" + tempVal) ;
		}
		// The best is the highest season score, cut down to an int: scores 12.7 and 30.2 give 30.
		totalBest = (int)Mathf.Max(seasonScoreArray);
	}
	
	public void showProfileWindow()
	{
	}
	
	
	
	/// <summary>
	/// The scale grows back over 1 s, but the scene loads after 0.5 s, so the scene changes before
	/// the scale animation ends.
	/// </summary>
	public void goMainMenu()
	{
		StartCoroutine(fadeOutInfoPanel());
		
		iTween.ScaleAdd(infoPanel.gameObject,new Vector3(2,2,0),1f);
		StartCoroutine(createDelayForFadeOut());
	}
	
	/// <summary>
	/// Loads the main menu at once, with no fade; resetProfile uses it.
	/// </summary>
	public void goMainMenuTest()
	{
		Application.LoadLevel("MainMenu");		
	}
	
	
	
	
	private IEnumerator createDelayForFadeOut()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}
	
	
	
	/// <summary>
	/// PlayerPrefs.DeleteAll clears every stored key in the game, not only the profile values, and
	/// it does not update the texts shown here.
	/// </summary>
	public void deleteProfile()
	{
		PlayerPrefs.DeleteAll();
	}
	
	public void resetProfile()
	{
		IAPController.resetProfile();

		goMainMenuTest();
	}
	
	
	/// <summary>
	/// Totals must be computed before they are written, which is why setTotalVal is called first.
	/// </summary>
	private void setProfileValue()
	{
		setTotalVal();
		
		totalCollectedTxt.text 		= totalCollected.ToString();
		totalBestScoreTxt.text	 	= totalBest.ToString();
		totalCountTxt.text 			= totalCount.ToString();
		
		//=======================================	Seasion 1
		//=======================================	Seasion 1
		seasion1CollectedTxt.text 		= IAPController.getSeasonCollected	("Seasion1").ToString();
		// Each season row asks IAPController again instead of reusing setTotalVal's loop; the
		// score is shown as the float's own string, while the total best is cut down to an int.
		seasion1BestScoreTxt.text	 	= IAPController.getSeasonScore		("Seasion1").ToString() 	;
		seasion1CountTxt.text 			= IAPController.getSeasonCount		("Seasion1").ToString();
		
		//=======================================	Seasion 2
		//=======================================	Seasion 2 
		seasion2CollectedTxt.text 		= IAPController.getSeasonCollected	("Seasion2").ToString();
		seasion2BestScoreTxt.text	 	= IAPController.getSeasonScore		("Seasion2").ToString()	 ;
		seasion2CountTxt.text 			= IAPController.getSeasonCount		("Seasion2").ToString();
		
		
		//=======================================	Seasion 3
		//=======================================	Seasion 3
		seasion3CollectedTxt.text 		= IAPController.getSeasonCollected	("Seasion3").ToString();
		seasion3BestScoreTxt.text	 	= IAPController.getSeasonScore		("Seasion3").ToString() 	;
		seasion3CountTxt.text 			= IAPController.getSeasonCount		("Seasion3").ToString();
		//=======================================
		//=======================================
		seasion4CollectedTxt.text 		= IAPController.getSeasonCollected	("Seasion4").ToString();
		seasion4BestScoreTxt.text	 	= IAPController.getSeasonScore		("Seasion4").ToString() 	;
		seasion4CountTxt.text 			= IAPController.getSeasonCount		("Seasion4").ToString();
		//=======================================
		//=======================================
		seasion5CollectedTxt.text 		= IAPController.getSeasonCollected	("Seasion5").ToString();
		seasion5BestScoreTxt.text	 	= IAPController.getSeasonScore		("Seasion5").ToString() 	;
		seasion5CountTxt.text 			= IAPController.getSeasonCount		("Seasion5").ToString();
		
		//=======================================
		//=======================================
		seasion6CollectedTxt.text 		= IAPController.getSeasonCollected	("Seasion6").ToString();
		seasion6BestScoreTxt.text	 	= IAPController.getSeasonScore		("Seasion6").ToString()   	;
		seasion6CountTxt.text 			= IAPController.getSeasonCount		("Seasion6").ToString();

        //=======================================
        //=======================================
        seasion7CollectedTxt.text = IAPController.getSeasonCollected("Seasion7").ToString();
        seasion7BestScoreTxt.text = IAPController.getSeasonScore("Seasion7").ToString();
        seasion7CountTxt.text = IAPController.getSeasonCount("Seasion7").ToString();

        //=======================================
        //=======================================
        seasion8CollectedTxt.text = IAPController.getSeasonCollected("Seasion8").ToString();
    }
}
