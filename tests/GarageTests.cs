/*
 * Drives the garage controller with every scene reference wired by hand, then checks browsing,
 * buying, video-coin rewards and in-app purchase delivery. OpenGarage has to run after any
 * PlayerPrefs the test wants it to see, because the lock status is already read when the page is
 * activated. Step taps twice and then waits 1.3 seconds. The assertions show that a Step still
 * moves exactly one item, so the second tap adds nothing while the switch is running.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
	/// <summary>
	/// Set by OpenGarage; every test that uses it calls OpenGarage first.
	/// </summary>
	UpgradeController_BM garage;

	static Image[] Images(params string[] names)
	{
		return Array.ConvertAll(names, name => Make<Image>(name));
	}

	void OpenGarage()
	{
		// The sound manager gets clips named "finish" and "click" because the tests later check
		// the clip name to see which sound played.
		Make<AdManager>("AdManager");
		SoundManager sound = Make<SoundManager>("Sound");
		sound.source1 = sound.gameObject.AddComponent<AudioSource>();
		sound.source1Clips = new[] { new AudioClip { name = "finish" }, new AudioClip { name = "click" } };
		UpgradePage_BikeMaster upgradePage = Make<UpgradePage_BikeMaster>("GaragePage");
		upgradePage.garageCam = Make<Camera>("GarageCam").transform;
		// Camera spots are 10 units apart on x (index i at x = 10·i), so position.x shows which
		// spot a category chose: Helmet ends at 20, which is index 2.
		upgradePage.camPositions = new Vector3[5];
		for (int i = 0; i < 5; i++)
			upgradePage.camPositions[i] = new Vector3(i * 10, 0, 0);
		upgradePage.bikeObject = new GameObject("Bike");

		GameObject obj = Program.Page("Garage");
		garage = obj.AddComponent<UpgradeController_BM>();
		garage.upgradePageRef = upgradePage;
		garage.bikeUpgradeRef = Make<BikeUpgrade_Menu>("Preview");
		garage.bikeUpgradeRef.bikes = new[] { new GameObject("Bike1"), new GameObject("Bike2") };
		garage.playButton = Make<Button>("PlayButton");
		garage.playButton.gameObject.AddComponent<Image>();
		garage.plyButtonsSkins = new[] { new Sprite { name = "play" }, new Sprite { name = "locked" } };
		garage.itemPriceTxt2 = Make<Text>("Price");
		garage._NameTxt = Make<Text>("Name");
		garage.bikeDetails = new GameObject("Specs");
		garage.coinImg = new GameObject("Coin");
		garage.nxtBtn = new GameObject("Next");
		garage.PrevBtn = new GameObject("Prev");
		garage.specsArray = Images("Power", "Grip", "Control");
		// Sixteen entries of i/16, so a fill of k/16 shows which index the spec bars read: the
		// first bike reads 1/16 and the second 2/16.
		garage.Power_num = new float[16];
		for (int i = 0; i < 16; i++)
			garage.Power_num[i] = i / 16f;
		// All three spec tables share one array, so they always read the same values.
		garage.Grip_num = garage.Control_num = garage.Power_num;
		// Activated only after everything is wired, since the lock array of 15 entries is expected
		// right after opening.
		obj.SetActive(true);
		Application.RunFrames(0.1f);
	}

	void Step(Action tap)
	{
		tap();
		tap();
		Application.RunFrames(1.3f);
	}

	[Fact]
	public void CategoriesAndNextPrevBrowseWithWrapAroundAndShowPrices()
	{
		// Helmet locks are saved before opening. In these arrays 0 means unlocked, so helmet item
		// 1 reports 0 while the default bike item 1 reports 1.
		PlayerPrefManager.setIntArrayVal(PlayerPrefManager.helmetsUnlocked, new[] { 1, 0, 1 });
		OpenGarage();
		Assert.Equal(15, UpgradeController_BM.itemsLocksStatus.Length);
		Assert.Equal(1 / 16f, garage.specsArray[0].fillAmount);
		garage.SelectCategory("Helmet");
		Assert.Equal(20f, garage.upgradePageRef.garageCam.position.x);
		Assert.False(garage.bikeDetails.activeSelf);
		Assert.Equal(0, UpgradeController_BM.itemsLocksStatus[1]);
		garage.SelectCategory("Bike");
		Assert.True(garage.bikeDetails.activeSelf);
		Assert.Equal(1, UpgradeController_BM.itemsLocksStatus[1]);

		Step(garage.NextItem);
		Assert.Equal(2, garage.bikeUpgradeRef.current_bikeMenu);
		Assert.True(garage.bikeUpgradeRef.bikes[1].activeSelf && !garage.bikeUpgradeRef.bikes[0].activeSelf);
		Assert.Equal("2. Hopper 500 XT", garage._NameTxt.text);
		Assert.Equal("5000", garage.itemPriceTxt2.text);
		Assert.True(garage.coinImg.activeSelf);
		Assert.Equal("locked", garage.playButton.image.overrideSprite.name);
		Assert.Equal(2 / 16f, garage.specsArray[0].fillAmount);
		Assert.Equal("click", SoundManager.obj.source1.clip.name);
		// Browsing only previews the second bike; the equipped bike stays 1 because that bike is
		// locked.
		Assert.Equal(1, BikeUpgrade.current_bike);

		Step(garage.PrevItem);
		// Two Prev steps from item 2 go through item 1 and wrap around to item 15. One Next step
		// then returns to the owned first bike, which has no price and the play sprite.
		Step(garage.PrevItem);
		Assert.Equal("15. pilpit ZX", garage._NameTxt.text);
		Step(garage.NextItem);
		Assert.Equal(1, BikeUpgrade.current_bike);
		Assert.Equal("", garage.itemPriceTxt2.text);
		Assert.Equal("play", garage.playButton.image.overrideSprite.name);

		// Shirt index 2 is unlocked, so choosing item 3 equips jacket 3. No pants array is saved,
		// so item 3 only changes the pants preview and current_pant stays 1.
		PlayerPrefManager.setIntArrayVal(PlayerPrefManager.shirtsUnlocked, new[] { 1, 1, 0 });
		garage.SelectCategory("Jersey");
		garage.chooseItem(3);
		Assert.Equal(3, BikeUpgrade.current_jacket);
		garage.SelectCategory("Pants");
		garage.chooseItem(3);
		Assert.Equal(3, garage.bikeUpgradeRef.current_pantMenu);
		Assert.Equal(1, BikeUpgrade.current_pant);
	}

	[Fact]
	public void BuyingTakesCoinsWhenThereAreEnoughAndAsksTheStoreOtherwise()
	{
		OpenGarage();
		garage.SelectCategory("Bike");
		// 6000 coins against the 5000 price leaves 1000 after the purchase, marks bike index 1 as
		// 0 (unlocked) and equips bike 2.
		StoreManager.AddCoins(6000, false);
		Step(garage.NextItem);
		Assert.False(garage.isItemLocked());
		Assert.Equal(1000, StoreManager.totalCoins);
		Assert.Equal(0, PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked)[1]);
		Assert.Equal(2, BikeUpgrade.current_bike);

		Step(garage.NextItem);
		bool locked = true;
		// With 1000 coins left the third bike is not bought. isItemLocked reports it locked, sends
		// a BuyItem request to the ad layer and leaves the balance unchanged.
		Assert.Contains("AdManager: BuyItem 1 unpaid", Logged(() => locked = garage.isItemLocked()));
		Assert.True(locked);
		Assert.Equal(1000, StoreManager.totalCoins);

		garage.SelectCategory("Helmet");
		// buy2ndBike works on the selected category, so only helmet index 1 ends up unlocked.
		// unlockAll_bikeyes then sets every helmet entry to 0.
		garage.buy2ndBike();
		Assert.Equal(new[] { 1, 0, 1 }, PlayerPrefManager.getIntArrayVal(PlayerPrefManager.helmetsUnlocked)[0..3]);
		garage.unlockAll_bikeyes();
		Assert.All(PlayerPrefManager.getIntArrayVal(PlayerPrefManager.helmetsUnlocked), lockValue => Assert.Equal(0, lockValue));
	}

	[Fact]
	public void VideoCoinsShowThePopupAndBankTheAmount()
	{
		Make<AdManager>("AdManager");
		Make<CallbacksController>("Callbacks");
		CoinsAddedPopUp popup = Make<CoinsAddedPopUp>("CoinsPopup");
		popup.objs = new[] { Program.Page("CoinsPopupPage") };
		popup.coinsTxt = Make<Text>("CoinsText");
		AdManager.instance.VideoRewardType = AdManager.RewardType.Coins;
		// A failed video pays nothing. A successful one with the Coins reward type banks 500,
		// writes "+500" and opens the popup page.
		CallbacksController.instance.VideoRewardCallback(false);
		Assert.Equal(0, StoreManager.totalCoins);
		CallbacksController.instance.VideoRewardCallback(true);
		Assert.Equal(500, StoreManager.totalCoins);
		Assert.Equal("+500", popup.coinsTxt.text);
		Assert.True(popup.objs[0].activeSelf);

		popup.objs[0].SetActive(false);
		// Coins given with the WatchVideoAgain type are banked (500 + 100 = 600) without opening
		// the popup again.
		CallbacksController.instance.AddCoins(100, AdManager.RewardDescType.WatchVideo, AdManager.RewardType.WatchVideoAgain);
		Assert.Equal(600, StoreManager.totalCoins);
		Assert.False(popup.objs[0].activeSelf);
	}

	[Fact]
	public void EachPurchasedProductDeliversItsUnlock()
	{
		Make<AdManager>("AdManager");
		InAppController store = Make<InAppController>("Store");
		CallbacksController callbacks = Make<CallbacksController>("Callbacks");
		Make<UpgradePage_BikeMaster>("GaragePage");
		// Products are taken by index, and each assertion group checks the effect of one index.
		string[] products = store.NonConsumableProducts;

		callbacks.InAppCallBacks(products[0]);
		Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		Assert.False(PlayerPrefManager.hasKey(PlayerPrefManager.bikesUnlocked));
		callbacks.InAppCallBacks(products[1]);
		Assert.Equal(new int[15], PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked));
		Assert.Equal(1, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked));
		callbacks.InAppCallBacks(products[2]);
		Assert.Equal(15, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked));

		// Prefs are cleared between groups so a product's unlocks are not hidden by an earlier
		// one.
		PlayerPrefs.DeleteAll();
		callbacks.InAppCallBacks(products[3]);
		Assert.Equal(15, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked));
		Assert.Equal(new int[15], PlayerPrefManager.getIntArrayVal(PlayerPrefManager.totalPacksUnlocked));

		PlayerPrefs.DeleteAll();
		LevelSelection_BikeMaster selection = Make<LevelSelection_BikeMaster>("LevelSelection");
		selection.objectsType1 = new[] { new GameObject("Title"), new GameObject("Back"), new GameObject("UnlockAllOffer") };
		selection.LevlNumb_txt = Make<Text>("LevelNumber");
		selection.LockBtn = new GameObject("Lock");
		// The selection page gets a short run first, so products[6] can hide the unlock-all offer
		// on the open page and also raise world B to 15 levels.
		Application.RunFrames(0.1f);
		callbacks.InAppCallBacks(products[6]);
		Assert.Equal(15, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked));
		Assert.False(selection.objectsType1[2].activeSelf);

		callbacks.InAppCallBacks(products[5]);
		Assert.Equal("true", PlayerPrefs.GetString("ALLBIKESDONE"));
		// The flag left by products[5] is read on the next garage open, which sets it to "Done"
		// and shows all 15 items unlocked. A later open with a one-entry packs array reports item
		// 0 locked again.
		OpenGarage();
		Assert.Equal("Done", PlayerPrefs.GetString("ALLBIKESDONE"));
		Assert.Equal(new int[15], UpgradeController_BM.itemsLocksStatus);
		PlayerPrefManager.setIntArrayVal(PlayerPrefManager.totalPacksUnlocked, new[] { 1 });
		OpenGarage();
		Assert.Equal(1, UpgradeController_BM.itemsLocksStatus[0]);
	}
}
