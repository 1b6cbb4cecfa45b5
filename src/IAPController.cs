/*
 * Keeps per-season progress in the Soomla store inventory, using item balances as counters. Keys
 * are built as "Seasion" + number + a suffix (_UNLOCKED, _SCORE, _COLLECTED, _COUNT) and match the
 * item IDs defined in MyAsset. Start registers the store event handlers and initializes the store
 * with MyAsset. A completed market purchase unlocks the season named by the bought good and
 * reloads the main menu. The static helpers read, set and spend these balances, looping over
 * seasons 1 to SplashController.seasonsCount for totals and the best score.
 */
using UnityEngine;
using System;
using Soomla;
using Soomla.Store;
using System.Collections.Generic;


public class IAPController : MonoBehaviour {

	public static int collectedTakedCount = 0;
	public static List<VirtualGood> lifeTimeVgList = null; 

	void Start(){
		// Subscribed before Initialize is called, so the handler is already attached when the
		// store raises its initialized event.
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		SoomlaStore.Initialize(new MyAsset());
		StoreEvents.OnRestoreTransactionsFinished +=onRestoreTransactionsFinished;
		StoreEvents.OnMarketItemsRefreshFinished +=onMarketItemsRefreshFinished;
		StoreEvents.OnMarketPurchase +=onMarketPurchase;
		
	}

	public void onRestoreTransactionsFinished(bool status){
		if(status){
			Debug.Log("........... restore is done ................"); 

		}
		
	}

	public void onMarketItemsRefreshFinished(List<MarketItem> items){
		Debug.Log("... onMarketItemsRefreshFinished() ...");
		foreach(var item in items){
			print(item.ProductId + "... Item ID In Market ...");
		}
		
	}

	/// <summary>
	/// Only a UnityException from BuyItem is caught, and it is only logged. A successful buy is
	/// handled in onMarketPurchase.
	/// </summary>
	public static void purchase(String ItemId) {
		Debug.Log("itemId For Buy :  " + ItemId);
		try {
			StoreInventory.BuyItem(ItemId);
		} catch (UnityException e) {
			Debug.Log ("Soomla/Unity" + e.Message);

		}	


	}

	/// <summary>
	/// pvi.Name is the LifetimeVG name from MyAsset, such as "Seasion1", so unlockSeason sets the
	/// matching "Seasion1_UNLOCKED" balance before the main menu loads.
	/// </summary>
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payoad, Dictionary<string,string> extra){
		unlockSeason(pvi.Name);
		Debug.Log( pvi.Name+"Was Unlocked Succsufully!!!!!!!!!!");

		Application.LoadLevel("MainMenu");
	}

	public static int getTotalVal(){

		int collected = 0;

		for(int idx = 1; idx <= SplashController.seasonsCount; idx++){
			collected += getSeasonCollected("Seasion"+idx);


		}

		print("... TotalVal In IpaController :    " + collected + " ...");
		return collected;
	}

	public static bool getSeasonStatus(string name){
		// Appending "" turns the balance into a string, so a season counts as unlocked only when
		// its balance is exactly 1. unlockSeason keeps the balance at that value.
		if(StoreInventory.GetItemBalance(name+"_UNLOCKED") + ""=="1")
			return true;
		return false;
	}
	 
	public static int getBestScore(){
 
		int finalMax = 0;
		float[] allSeasonsBestScore = new float[ SplashController.seasonsCount];
		int idxJ = 0;

		for(int idxI=0; idxI < SplashController.seasonsCount; idxI++){
			idxJ = idxI +1;
			allSeasonsBestScore[idxI] = getSeasonScore("Seasion" + idxJ);

		}

		// Takes the largest per-season score balance and truncates it back to int.
		finalMax = (int)Mathf.Max(allSeasonsBestScore) ;

		Debug.Log(string.Format("best score is : {0}.",finalMax));

		return finalMax;
	}

	public static int getSeasonBestScore(string name){
		return StoreInventory.GetItemBalance(name+"_SCORE");
	}

	/// <summary>
	/// Spends collected items across seasons in order until 1000 have been taken. A season whose
	/// balance still fits under the cap is emptied. The season that crosses the cap gives only its
	/// balance minus the overshoot past SplashController.valueForUnlockSeason. Nothing checks
	/// beforehand that the total reaches the cap.
	/// </summary>
	public static void takeCollectedForSeasonUnlock(){
		int amount = 0;
		int itemVal = 1000;
		int tulalCoins = 0;


		for(int idx = 1; idx <= SplashController.seasonsCount; idx++){
			
			if(getSeasonCollected("Seasion"+ idx) > 0 && tulalCoins < 1000){
				
				itemVal = StoreInventory.GetItemBalance("Seasion"+ idx + "_COLLECTED");
				amount =  StoreInventory.GetItemBalance("Seasion"+ idx + "_COLLECTED") + tulalCoins;
				
				if(amount <= 1000) {
					
					tulalCoins = amount;
					StoreInventory.TakeItem("Seasion" + idx + "_COLLECTED", itemVal);
				}
				
				else if(amount > 1000) {
					
					amount = itemVal - (amount - SplashController.valueForUnlockSeason);
					
					tulalCoins += amount;
					StoreInventory.TakeItem("Seasion" + idx + "_COLLECTED", amount);
				}
			}
		}
	}	

	/// <summary>
	/// Uses the same spending pattern with SplashController.valueForContinue as the cap. Example
	/// with a cap of 50: Seasion1 holds 30 and Seasion2 holds 40. Seasion1 is emptied, making the
	/// running total 30. For Seasion2 the amount is 70, so 40 - (70 - 50) = 20 is taken, the total
	/// reaches 50, and later seasons are skipped.
	/// </summary>
	public static void takeCollected(){
		int amount = 0;
		int itemVal = 50;
		int tulalCoins = 0;


		for(int idx = 1; idx <= SplashController.seasonsCount; idx++){

			if(getSeasonCollected("Seasion"+ idx) > 0 && tulalCoins < SplashController.valueForContinue){
				
				itemVal = StoreInventory.GetItemBalance("Seasion"+ idx + "_COLLECTED");
				amount =  StoreInventory.GetItemBalance("Seasion"+ idx + "_COLLECTED") + tulalCoins;
				
				if(amount <= SplashController.valueForContinue) {
					
					tulalCoins = amount;
					StoreInventory.TakeItem("Seasion" + idx + "_COLLECTED", itemVal);
				}
				
				else if(amount > SplashController.valueForContinue) {
					
					amount = itemVal - (amount - SplashController.valueForContinue);
					
					tulalCoins += amount;
					StoreInventory.TakeItem("Seasion" + idx + "_COLLECTED", amount);
				}
			}
		}
	}	

	public static void takeSeasonCollected(string name, int amount){
		StoreInventory.TakeItem(name+ "_COLLECTED", amount);
	}

	public static int getSeasonScore(string name){
		return StoreInventory.GetItemBalance(name+"_SCORE");
	}

	public static int getSeasonCount(string name){
		return StoreInventory.GetItemBalance(name+"_COUNT");
	}

	public static int getSeasonCollected(string name){
		return StoreInventory.GetItemBalance(name+"_COLLECTED");
	}

	public static void setSeasonData(string name, int score, int count){
		print ("... score by print : " + score + "...");
		Debug.Log ("... score by Log : " + score + "...");

		// A positive score replaces the stored one: the whole balance is removed, then the new
		// value is given. A score of 0 or less leaves the stored score unchanged. The count is
		// added on top of the existing balance, so 5 stored plus 3 gives 8.
		if(score > 0){
			StoreInventory.TakeItem(name+ "_SCORE", StoreInventory.GetItemBalance(name + "_SCORE"));
			StoreInventory.GiveItem(name + "_SCORE", score);
		}

		StoreInventory.GiveItem(name + "_COUNT", count);
	}

	/// <summary>
	/// Adds to the collected balance; it does not replace it.
	/// </summary>
	public static void setSeasonCollected(String name, int collected){
		StoreInventory.GiveItem(name + "_COLLECTED", collected);
	}

	public static void unlockSeason(string name){
		// Clearing any existing balance before giving 1 keeps the value at exactly 1, which is
		// what getSeasonStatus compares against.
		int val = StoreInventory.GetItemBalance(name + "_UNLOCKED");

		if(val > 0)
			StoreInventory.TakeItem(name + "_UNLOCKED", StoreInventory.GetItemBalance(name + "_UNLOCKED"));

		StoreInventory.GiveItem(name + "_UNLOCKED", 1);
	}

	public void onSoomlaStoreInitialized(){
		print("onSoomlaStoreInitialized()");
		Debug.Log("onSoomlaStoreInitialized()");
	}

	/// <summary>
	/// Deletes all PlayerPrefs, then zeroes every counter for seasons 1 up to seasonsCount - 1.
	/// Seasion8 is handled separately: its score and count are set to 0 and its collected balance
	/// to SplashController.valueForUnlockSeason.
	/// </summary>
	public static void resetProfile(){
		Debug.Log("... reset profile ...");
		PlayerPrefs.DeleteAll();

		for(int idx = 1; idx < SplashController.seasonsCount; idx++) {
			StoreInventory.TakeItem("Seasion" + idx + "_UNLOCKED", StoreInventory.GetItemBalance("Seasion"+ idx + "_UNLOCKED"));
			StoreInventory.TakeItem("Seasion" + idx + "_SCORE", StoreInventory.GetItemBalance("Seasion"+ idx + "_SCORE"));
			StoreInventory.TakeItem("Seasion" + idx + "_COLLECTED", StoreInventory.GetItemBalance("Seasion"+ idx + "_COLLECTED"));
			StoreInventory.TakeItem("Seasion" + idx + "_COUNT", StoreInventory.GetItemBalance("Seasion"+ idx + "_COUNT"));
		}

		StoreInventory.TakeItem("Seasion" + 8 + "_SCORE", StoreInventory.GetItemBalance("Seasion"+ 8 + "_SCORE"));
		StoreInventory.GiveItem("Seasion" + 8 + "_SCORE", 0);

		StoreInventory.TakeItem("Seasion" + 8 + "_COUNT", StoreInventory.GetItemBalance("Seasion"+ 8 + "_COUNT"));
		StoreInventory.GiveItem("Seasion" + 8 + "_COUNT", 0);

		StoreInventory.TakeItem("Seasion" + 8 + "_COLLECTED", StoreInventory.GetItemBalance("Seasion"+ 8 + "_COLLECTED"));
		StoreInventory.GiveItem("Seasion" + 8 + "_COLLECTED", SplashController.valueForUnlockSeason);
	}

	/// <summary>
	/// Performs the same inventory reset as resetProfile but leaves PlayerPrefs intact.
	/// </summary>
	public static void resetProfileForInitial(){
		Debug.Log("... reset profile ...");


		for(int idx = 1; idx < SplashController.seasonsCount; idx++) {
			StoreInventory.TakeItem("Seasion" + idx + "_UNLOCKED", StoreInventory.GetItemBalance("Seasion"+ idx + "_UNLOCKED"));
			StoreInventory.TakeItem("Seasion" + idx + "_SCORE", StoreInventory.GetItemBalance("Seasion"+ idx + "_SCORE"));
			StoreInventory.TakeItem("Seasion" + idx + "_COLLECTED", StoreInventory.GetItemBalance("Seasion"+ idx + "_COLLECTED"));
			StoreInventory.TakeItem("Seasion" + idx + "_COUNT", StoreInventory.GetItemBalance("Seasion"+ idx + "_COUNT"));
		}
		
		StoreInventory.TakeItem("Seasion" + 8 + "_SCORE", StoreInventory.GetItemBalance("Seasion"+ 8 + "_SCORE"));
		StoreInventory.GiveItem("Seasion" + 8 + "_SCORE", 0);
		
		StoreInventory.TakeItem("Seasion" + 8 + "_COUNT", StoreInventory.GetItemBalance("Seasion"+ 8 + "_COUNT"));
		StoreInventory.GiveItem("Seasion" + 8 + "_COUNT", 0);
		
		StoreInventory.TakeItem("Seasion" + 8 + "_COLLECTED", StoreInventory.GetItemBalance("Seasion"+ 8 + "_COLLECTED"));
		StoreInventory.GiveItem("Seasion" + 8 + "_COLLECTED", SplashController.valueForUnlockSeason);
	}

	/// <summary>
	/// Prints all four balances of every season for debugging.
	/// </summary>
	public static void test(){
		string name = "Seasion";
		for(int idx = 1; idx <= SplashController.seasonsCount; idx++){
			print ("Seasion"+idx + "_UNLOCKED:   " +StoreInventory.GetItemBalance(name + idx + "_UNLOCKED"));
			print ("Seasion"+idx+ "_SCORE :   " + getSeasonScore(name + idx));
			print ("Seasion"+ idx + "_COUNT :   " +getSeasonCount(name + idx));
			print ("Seasion"+idx + "COLLECTED :   " +getSeasonCollected(name + idx));
		}
	}

	public void test2(){

	}

}
