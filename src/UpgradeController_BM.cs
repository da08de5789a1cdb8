/*
 * Drives the upgrade menu: choosing a category, stepping through items with next and previous,
 * showing each item's lock state and price, and buying it with coins. Items are numbered from 1,
 * and the static itemsLocksStatus holds the current category's lock flags, with item n at index
 * n-1, where 1 means locked and 0 means unlocked. chooseItem pushes the number into
 * bikeUpgradeRef's menu fields, then checkLokStatsAndShowPrices either shows a price or copies the
 * selection into BikeUpgrade's static fields. Prices are built in Awake, so they exist before
 * Start loads the lock flags. isReady keeps a second next or previous press from starting while a
 * transition runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SocialPlatforms;
using System.Text;
using Facebook.Unity;

public class UpgradeController_BM : MonoBehaviour {

	public BikeUpgrade_Menu bikeUpgradeRef;
	public UpgradePage_BikeMaster upgradePageRef;
	public StorePage_BM storePageRef;
	public Button playButton;
	public Sprite[] plyButtonsSkins;
	public Text itemPriceTxt2;
	public GameObject bikeDetails;
	public GameObject coinImg;
	public Image[] specsArray;
	public Sprite[] specsSkins;

	public Text _NameTxt;

    public float[] Power_num;
    public float[] Grip_num;
    public float[] Control_num;


    [Serializable]
	public class TypeSkins{
		public Sprite[] skins;
	}

	/// <summary>
	/// Order matters: position here is currentCategoryIndex, which getCurrentCategoryKey,
	/// UpdateOrgBikeVals and priceDetailsList all use, so "Pack" below matches index 4.
	/// </summary>
	string[] selections = new string[]{"Bike","Jersey","Helmet","Pants","Pack"};
	string currentSelection = "Pack";
	int currentCategoryIndex = 4;
	public static UpgradeController_BM mee;
	public int currentItemSelectedIndex;

	public TypeSkins[] buttonSkins;
	public static int[] itemsLocksStatus;

	int[] values = new int[]{ 0,3,1,2,3,3,2,3,4,4,4 };
	int[] values2 = new int[]{ 3,1,2,4,3,3,3,3,3,4,4 };
	int[] values3 = new int[]{ 1,2,4,3,2,3,4,4,4,4,4 };
    string[] names1 = new string[]{ "1. Stingray VZR", "2. Hopper 500 XT", "3. LT Bumbleray", "4. Trailblazer II", "5. Thunderstorm", "6. Hazelslash", "7. Blazebird", "8. Tornado",  "9. Lightning Bolter", "10. Blizz Ride", "11. Thunder Rexo", "12. kinder RJ 3000","13. Cascade LJ", "14. Britly Grom",  "15. pilpit ZX" };
	string[] names2 = new string[]{  "SpeedRay Pack", "Crimson Pack", "Fire Pack", "Dynamo Pack", "Alpha Pack","Riders Pack","Millennia Pack","Esteem Pack","Trophy Pack","Ultimate Pack"  };


	/// <summary>
	/// Looked up as price[item-1], so the first entry is item 1, which is free.
	/// </summary>
	int[] price1 = new int[]{ 0,5000,10000,20000,30000,50000,75000,85000,105000,120000,145000,155000,170000,185000,200000 };
	int[] price2 = new int[]{  0,200,400,600,700,800,900,900,1000,1000    };
	int[] price3 = new int[]{  0,100,200,250,300,300,350,400,600,650    };
	int[] price4 = new int[]{  0,100,200,300,400,500,550,650,700,800    };
	int[] price5 = new int[]{  0,5000,10000,20000,30000,50000,75000,85000,105000,120000,145000,155000,170000,185000,200000    };

	[Serializable]
	public class PricesDetals{
		public  int[] price;
	}
	/// <summary>
	/// AddPricesInfo assigns into each element's price, so all five elements must already exist
	/// when Awake runs.
	/// </summary>
	public PricesDetals[] priceDetailsList = new PricesDetals[5];

	/// <summary>
	/// Item being viewed, kept in 1..MaxBikes by the wrap in the coroutines and the clamp in
	/// CheckPNBtnsStatus.
	/// </summary>
	int currentItem = 1;
	bool isReady = true;
	public GameObject nxtBtn;
	public GameObject PrevBtn;
	/// <summary>
	/// Sets the wrap limit for browsing, the loop count in unlockAll_bikeyes and the length asked
	/// for when loading lock flags.
	/// </summary>
	int MaxBikes = 15;

	void Awake(){
		AddPricesInfo();
    }

    void Start()
    {
        mee = this;
        updateTypeButtonSkins();
        Invoke("SetScrolValToStart", 0.5f);
        // currentCategoryIndex starts at 4, so this loads the pack lock flags.
        getLocksStatus();

        Debug.Log("AA-----------");
        CheckPNBtnsStatus();


        // Setting "Done" lets the unlock run once; later starts read "Done" and skip it.
        if(PlayerPrefs.GetString("ALLBIKESDONE","false") == "true")
        {
            PlayerPrefs.SetString("ALLBIKESDONE", "Done");
     			UpgradePage_BikeMaster.instance.UnlockBikes();
        }
    }

	void OnEnable(){
		// Unity stops coroutines when the object is disabled, so a transition cut off mid-wait
		// would otherwise leave browsing blocked.
		isReady = true;
	}

	void SetScrolValToStart(){
	}


	/// <summary>
	/// An unknown name changes currentSelection but leaves currentCategoryIndex as it was; "Jersey"
	/// gives index 1.
	/// </summary>
	public void SelectCategory(string name){
		currentSelection = name;
		for(int x=0;x<selections.Length;x++){
			if(selections[x] == currentSelection){
				currentCategoryIndex = x;
			}
		}

		UpgradePage_BikeMaster.instance.moveCamTo(currentCategoryIndex);
        Debug.Log("currentSelection-----" + currentSelection);

        updateTypeButtonSkins();

		// Bike details show only for Bike and Pack.
		if(currentSelection == selections[0] || currentSelection == selections[4]){
			bikeDetails.SetActive(true);
		}else{
			bikeDetails.SetActive(false);
		}
		resetTypeBtnsState();
		// Must come after the index update, because the storage key comes from
		// currentCategoryIndex.
		getLocksStatus();
    }


	void updateTypeButtonSkins(){

	}

	void resetTypeBtnsState(){
	}

	/// <summary>
	/// A pack number sets bike, jacket, helmet and pants to the same number.
	/// </summary>
	public void chooseItem(int numb){
        if (UpgradePage_BikeMaster.instance) {
			UpgradePage_BikeMaster.instance.SetBikesRotation ();
        }
		currentItemSelectedIndex = numb;
		if(currentSelection == selections[0]){
			bikeUpgradeRef.current_bikeMenu = numb;
			UpdateSpecs (numb,1);
		}else if(currentSelection == selections[1]){
			bikeUpgradeRef.current_jacketMenu = numb;
		}else if(currentSelection == selections[2]){
			bikeUpgradeRef.current_helmetMenu = numb;
		}else if(currentSelection == selections[3]){
			bikeUpgradeRef.current_pantMenu = numb;
		}else if(currentSelection == selections[4]){
			bikeUpgradeRef.current_bikeMenu = numb;
			bikeUpgradeRef.current_helmetMenu = numb;
			bikeUpgradeRef.current_jacketMenu = numb;
			bikeUpgradeRef.current_pantMenu = numb;
			UpdateSpecs (numb,2);
		}

		resetTypeBtnsState();
		bikeUpgradeRef.UpdateBike();
        Debug.Log(" clicked on item" + numb);
        checkLokStatsAndShowPrices(numb);
	}

	/// <summary>
	/// Item 1 is treated as unlocked without reading the flags. Otherwise a locked item shows its
	/// price and coin icon and is not applied; for example, Jersey item 3 while locked shows
	/// price2[2], which is 400. An unlocked item is applied through UpdateOrgBikeVals.
	/// </summary>
	public void checkLokStatsAndShowPrices(int index)
	{
		if(index == 1){//intital index
            playButton.image.overrideSprite=plyButtonsSkins[0];
			itemPriceTxt2.text = string.Empty;
			UpdateOrgBikeVals();
            if(coinImg!= null)
            {
				coinImg.SetActive(false);
            }

            return;
		}

		if(itemsLocksStatus[index-1] == 1){
			playButton.image.overrideSprite=plyButtonsSkins[1];
			itemPriceTxt2.text = priceDetailsList[currentCategoryIndex].price[index-1].ToString();
			coinImg.SetActive(true);
		}else{
			playButton.image.overrideSprite=plyButtonsSkins[0];
			itemPriceTxt2.text = string.Empty;
			if(coinImg!= null)
			{
				coinImg.SetActive(false);
			}

			UpdateOrgBikeVals();
		}
	}

	/// <summary>
	/// Copies the previewed menu choice into BikeUpgrade's static fields for the current category,
	/// or all four for a pack.
	/// </summary>
	void UpdateOrgBikeVals(){
        Debug.Log("  currentCategoryIndex in UpdateOrg BikeVals" + currentCategoryIndex);
		if(currentCategoryIndex == 0){ //is the first category
			BikeUpgrade.current_bike = bikeUpgradeRef.current_bikeMenu;
		}else if(currentCategoryIndex == 1){
			BikeUpgrade.current_jacket = bikeUpgradeRef.current_jacketMenu;
		}else if(currentCategoryIndex == 2){
			BikeUpgrade.current_helmet = bikeUpgradeRef.current_helmetMenu;
		}else if(currentCategoryIndex == 3){
			BikeUpgrade.current_pant = bikeUpgradeRef.current_pantMenu;
		}else if(currentCategoryIndex == 4){
			BikeUpgrade.current_bike = bikeUpgradeRef.current_bikeMenu;
			BikeUpgrade.current_jacket = bikeUpgradeRef.current_jacketMenu;
			BikeUpgrade.current_helmet = bikeUpgradeRef.current_helmetMenu;
			BikeUpgrade.current_pant = bikeUpgradeRef.current_pantMenu;
        }


    }


    /// <summary>
    /// Items 0 and 1 count as unlocked. A locked item the player can afford is bought here. Only a
    /// locked item costing more than StoreManager.totalCoins returns true, after the coin purchase
    /// offer from AdManager opens.
    /// </summary>
    public bool isItemLocked(){
		bool val = true;
		if(currentItemSelectedIndex == 0){
			val = false;
		}else if(currentItemSelectedIndex == 1){
			val = false;
		}else{
			if (itemsLocksStatus [currentItemSelectedIndex - 1] == 0) {
				//currently unlocked
				val = false;
			} else {
                Debug.Log(currentItemSelectedIndex + " : in lock " + priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1]);
                // A player with just enough coins buys the item here, and the caller sees it
                // unlocked.
                if ( priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex-1] <= StoreManager.totalCoins ) {
                    BuyItemYes();
                    val = false;

                } else {
                    val = true;
                    Debug.Log(" No sufficientCoins show Store");
                    //buy coin popup
	                AdManager.instance.BuyItem(1,true,gameObject);
                }

			}
		}
		return val;
	}

	void showBuyAlert(){
    }

    /// <summary>
    /// Coins are not checked here; isItemLocked checks them before calling. After saving, the
    /// refresh takes the unlocked branch, so the bought item is also applied.
    /// </summary>
    public void BuyItemYes(){
        //paying for bikes
        StoreManager.DeductCoins(priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1]);
           
        //now unlock the item
        itemsLocksStatus[currentItemSelectedIndex-1] = 0;

        // Saves the whole flag array under the current category's key.
        PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(),itemsLocksStatus);
        Debug.Log("  aft Val"+itemsLocksStatus[currentItemSelectedIndex-1]);
		checkLokStatsAndShowPrices(currentItemSelectedIndex);

        Debug.Log(PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 0, 0) + "  bikes data  " + PlayerPrefs.GetInt(PlayerPrefManager.bikesUnlocked));

    }

	/// <summary>
	/// Unlocks items 1 to MaxBikes of the current category only, saving the array on every pass.
	/// The display ends on item MaxBikes.
	/// </summary>
	public void unlockAll_bikeyes(){
		//make all bikes unlocked

		for(int x=1;x<MaxBikes +1 ;x++){
			itemsLocksStatus[x-1] = 0;
			PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(),itemsLocksStatus);
			checkLokStatsAndShowPrices(x);
		}
    }

    // only unlock 2nd bike
	public void buy2ndBike(){
        //now unlock the item
        itemsLocksStatus[1] = 0;
		// Flag index 1 is item 2 of whichever category is current.
		PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(),itemsLocksStatus);
		Debug.Log("  aft Val"+itemsLocksStatus[1]);
		checkLokStatsAndShowPrices(2);
		Invoke("openSharepop",1f);
	}

	void openSharepop(){
	}
	public void CloseSharepop(){
	}

	public void ShareandgetCoins(){
	}

	public void BuyItemNo(){
	}
    
    void getLocksStatus(){
		// Replaces the shared array with the stored one for the current category, so call it after
		// currentCategoryIndex changes.
		itemsLocksStatus = PlayerPrefManager.getIntArrayVal(getCurrentCategoryKey(), 1, MaxBikes);
    }

	/// <summary>
	/// An index outside 0 to 4 returns an empty key.
	/// </summary>
	string  getCurrentCategoryKey(){
		string key = string.Empty;
		if (currentCategoryIndex == 0) {
			//bikes
			key = PlayerPrefManager.bikesUnlocked;
		} else if (currentCategoryIndex == 1) {
			key = PlayerPrefManager.shirtsUnlocked;
		} else if (currentCategoryIndex == 2) {
			key = PlayerPrefManager.helmetsUnlocked;
		} else if (currentCategoryIndex == 3) {
			key = PlayerPrefManager.pantsUnlocked;
		} else if (currentCategoryIndex == 4) { //is the fifth category
			key = PlayerPrefManager.totalPacksUnlocked;
		}
        return key;
	}

	/// <summary>
	/// Name comes from names1 at numm-1; numm 3 gives "3. LT Bumbleray".
	/// </summary>
	void UpdateSpecs(int numm, int type){
		if (type == 1) {
            _NameTxt.text = names1[numm - 1];
        } else {
            _NameTxt.text = names1[numm - 1];
        }
    }

    /// <summary>
    /// Each category gets MaxBikes+1 slots, and the shorter source arrays fill only the front. For
    /// example, shirt slots 10 to 15 stay 0, so items 11 and later show a price of 0.
    /// </summary>
    void AddPricesInfo() {
        int cat = 0;
        //Bike Price  
        priceDetailsList[cat].price = new int[MaxBikes + 1];
        for (int i = 0; i < price1.Length; i++) {
            Debug.Log(i + " :: " + price1[i]);
            priceDetailsList[cat].price[i] = price1[i];
        }
    
        //Shirt Price
        cat++;
        priceDetailsList[cat].price = new int[MaxBikes + 1];
        for(int i = 0; i < price2.Length; i++) { 
            priceDetailsList[cat].price[i] = price2[i];
        }

        //Helmet Price 
        cat++;
        priceDetailsList[cat].price = new int[MaxBikes + 1];
        for (int i = 0; i < price3.Length; i++) {
            priceDetailsList[cat].price[i] = price3[i];
        }

        //Pants Price
        cat++;
        priceDetailsList[cat].price = new int[MaxBikes + 1];
        for (int i = 0; i < price4.Length; i++) {
            priceDetailsList[cat].price[i] = price4[i];
        }

        cat++;
        priceDetailsList[cat].price = new int[MaxBikes + 1];
        for (int i = 0; i < price5.Length; i++) {
            priceDetailsList[cat].price[i] = price5[i];
        }
    }

    //next scroll
    public void NextItem() {
        StartCoroutine(_NextItem());
    }

    public void PrevItem() {
        StartCoroutine(_PrevItem());
    }


    /// <summary>
    /// Moves to the next item, wrapping from MaxBikes to 1. The item is selected 0.25 s after the
    /// animation starts, and input stays blocked 1 s longer, so presses within about 1.25 s are
    /// dropped.
    /// </summary>
    IEnumerator _NextItem() {

        if (!isReady)
            yield break;

        currentItem++;

        if(currentItem > MaxBikes) {
            currentItem = 1;
        }

        isReady = false;
        upgradePageRef.AnimateBikeObject();

        if (SoundManager.obj) {
            SoundManager.obj.PlaySource1Clip(1, 0f);
        }

        yield return new WaitForSeconds(0.25f);
        chooseItem(currentItem);
        CheckPNBtnsStatus();

        yield return new WaitForSeconds(1f);
        isReady = true;
    }


    /// <summary>
    /// Moves to the previous item, wrapping from 1 to MaxBikes, with the same timing and blocking
    /// as _NextItem.
    /// </summary>
    IEnumerator _PrevItem() {

        if (!isReady)
            yield break;

        currentItem--;

        if (currentItem < 1) {
            currentItem = MaxBikes;
        }

        isReady = false;

        upgradePageRef.AnimateBikeObject();

        if (SoundManager.obj) {
            SoundManager.obj.PlaySource1Clip(1, 0f);
        }

        yield return new WaitForSeconds(0.25f);
        chooseItem(currentItem);
        CheckPNBtnsStatus();

        yield return new WaitForSeconds(1f);
        isReady = true;
    }


    /// <summary>
    /// The bars read Power_num, Grip_num and Control_num at currentItem without subtracting 1. Each
    /// array therefore needs MaxBikes+1 entries, and entry 0 is never read here. Both buttons are
    /// always shown, since browsing wraps.
    /// </summary>
    public void CheckPNBtnsStatus() {

        currentItem = Mathf.Clamp(currentItem, 1, MaxBikes);

        nxtBtn.SetActive(true);
        PrevBtn.SetActive(true);

        Debug.Log("AA-----------A" + currentItem);
        specsArray[0].fillAmount = Power_num[currentItem];
        specsArray[1].fillAmount = Grip_num[currentItem];
        specsArray[2].fillAmount = Control_num[currentItem];       
    }
}
