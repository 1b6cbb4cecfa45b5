/*
 * Season select. loadSeasion loads the scene named by the season key when IAPController reports it
 * unlocked; otherwise it remembers the key in the static seasionName and opens the unlock panel.
 * loadSeasion2 and loadSeasion3 instead read their own PlayerPrefs flags, and unLock sets
 * whichever key seasionName holds to 1, then returns to the main menu.
 */
using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;

public class SeasionsController : MonoBehaviour {
	
	public GameObject seasionUnlockPanel;
	public Button seasion2Button;
	
	/// <summary>
	/// Being static, this field keeps its value across scene loads, and it is shared by every
	/// instance.
	/// </summary>
	public static string seasionName;
	
	// Use this for initialization
	void Start () {

	}

	void Update () {
		
	}
	
	public void loadSeasion(string seasionNameParam)
	{
		print ("seasionNameParam :" + seasionNameParam);
		
		if(IAPController.getSeasonStatus(seasionNameParam))
		{
			print (seasionNameParam + "--------- unlocked ------ ");
			
			// The season key doubles as the scene name, so each unlocked key needs a scene with
			// the same name.
			Application.LoadLevel(seasionNameParam);
		}
		else 
		{
			print (seasionNameParam + "--------- locked ------ ");
			
			seasionName = seasionNameParam;
			
			seasionUnlockPanel.SetActive(true);
		}
	}
	
	public void goToUnlockPage()
	{
		Application.LoadLevel("UnlockSeasion");	
	}
	
	
	public void loadSeasion2()
	{
		if(PlayerPrefs.GetInt("Seasions2",0)==1)
		{
			Application.LoadLevel("Spring3");
		}
		else
		{
			seasionName = "Seasions2";
			seasionUnlockPanel.SetActive(true);
		}
	}
	
	public void loadSeasion3()
	{
		if(PlayerPrefs.GetInt("Seasions3",0)==1)
		{
			Application.LoadLevel("Summer");
		}
		else
		{
			seasionName = "Seasions3";
			seasionUnlockPanel.SetActive(true);
		}
	}
	
	
	
	public void unLockSeasion2()
	{
		PlayerPrefs.SetInt("Seasions2",1);
		
		goMainMenu();
	}
	public void unLock()
	{
		print("Seasion For UnLock :" + seasionName );
		
		// This writes the flag that loadSeasion2 and loadSeasion3 check, under whatever key was
		// stored last.
		PlayerPrefs.SetInt(seasionName,1);

		goMainMenu();
	}
	
	public void showUnlockPanel()
	{
		seasionUnlockPanel.SetActive(true);
	}
	
	private void goMainMenu()
	{
		Application.LoadLevel("MainMenu");
	}
}
