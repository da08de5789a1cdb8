/*
 * Tests the level selection page: opening, Next and Prev with the lock display, routing to the
 * garage or to a purchase, moving to the menu and worlds, entry tweens, and the level buttons that
 * set the selected level. OpenPage saves the world A unlock count, wires every reference,
 * activates the page, waits a second and then calls Open while capturing the console to confirm
 * the ad layer is asked. Shows checks the number label and the lock icon together.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	LevelSelection_BikeMaster page;

	void OpenPage(int unlocked)
	{
		// The count is written before the page is built because Open uses it to pick the starting
		// level.
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, unlocked);
		Make<AdManager>("AdManager");
		GameObject selection = Program.Page("LevelSelection");
		page = selection.AddComponent<LevelSelection_BikeMaster>();
		page.objs = new[] { new GameObject("LevelSelectionPage") };
		page.objectsType1 = new[] { new GameObject("Title"), new GameObject("Back"), new GameObject("UnlockAllOffer") };
		page.LevlNumb_txt = Make<Text>("LevelNumber");
		page.LockBtn = new GameObject("Lock");
		page.PlayBtnn = Make<Image>("Play");
		page.nxtBtnns = new[] { Make<Button>("Prev"), Make<Button>("Next") };
		page.menuScriptRef = Make<Menu_BikeMaster>("Menu");
		page.menuScriptRef.objs = new[] { Program.Page("MenuPage") };
		page.worldSelectionRef = Make<SelectWorld_BM>("Worlds");
		page.worldSelectionRef.objs = new[] { Program.Page("WorldPage") };
		page.upgradeScriptRef = Program.Page("Garage").AddComponent<UpgradePage_BikeMaster>();
		page.upgradeScriptRef.objs = new[] { Program.Page("GaragePage") };
		selection.SetActive(true);
		Application.RunFrames(1f);
		Assert.Contains("AdManager: RunActions LvlSelection", Logged(page.Open));
	}

	void Shows(string label, bool locked)
	{
		Assert.Equal(label, page.LevlNumb_txt.text);
		Assert.Equal(locked, page.LockBtn.activeSelf);
	}

	[Fact]
	public void OpenShowsTheHighestUnlockedLevelAndNextAndPrevStepWithTheLock()
	{
		OpenPage(3);
		Assert.True(page.objs[0].activeSelf && page.objectsType1[2].activeSelf);
		Shows("LEVEL 3", false);
		page.NextClick();
		// Right after Next the label is blank. About half a second later it shows level 4 with the
		// lock, because only 3 levels are unlocked.
		Shows("", false);
		Application.RunFrames(0.6f);
		Assert.Equal(1f, page.PlayBtnn.fillAmount);
		Shows("LEVEL 4", true);
		page.PrevClick();
		// Three Prev clicks from level 4 reach level 1, where the Prev button is disabled.
		page.PrevClick();
		page.PrevClick();
		Application.RunFrames(0.6f);
		Shows("LEVEL 1", false);
		Assert.False(page.nxtBtnns[0].interactable);

		// World 2 has no saved unlocks, so Open starts at level 1 and level 2 shows as locked.
		SelectWorld_BM.selectedWorld = 2;
		page.Open();
		Shows("LEVEL 1", false);
		page.NextClick();
		Application.RunFrames(0.6f);
		Shows("LEVEL 2", true);
	}

	[Fact]
	public void NextStopsAtFifteenAndAllUnlockedHidesTheOffer()
	{
		OpenPage(15);
		// With all 15 unlocked, Open starts at 15 with Next disabled and the offer hidden. One
		// Prev turns Next back on, and one Next turns it off again.
		Assert.False(page.nxtBtnns[1].interactable);
		Assert.False(page.objectsType1[2].activeSelf);
		page.PrevClick();
		Assert.True(page.nxtBtnns[1].interactable);
		page.NextClick();
		Assert.False(page.nxtBtnns[1].interactable);
	}

	[Fact]
	public void UpgradeOpensTheGarageForAnUnlockedLevelAndOffersAPurchaseForALockedOne()
	{
		OpenPage(2);
		page.NextClick();
		Application.RunFrames(0.6f);
		// SelectedLevel is set to 0 first, so the test can show that upgrading from locked level 3
		// only sends a purchase request and leaves it unchanged.
		LevelSelection_BikeMaster.SelectedLevel = 0;
		Assert.Contains("AdManager: BuyItem 2 unpaid", Logged(page.OpenUpgrade));
		Assert.Equal(0, LevelSelection_BikeMaster.SelectedLevel);
		Assert.True(page.LockBtn.activeSelf);

		page.PrevClick();
		// Level 2 is unlocked, so the upgrade selects it and swaps this page for the garage page.
		page.OpenUpgrade();
		Assert.Equal(2, LevelSelection_BikeMaster.SelectedLevel);
		Assert.False(page.objs[0].activeSelf);
		Assert.True(page.upgradeScriptRef.objs[0].activeSelf);
	}

	[Fact]
	public void MenuWorldsAndUnlockAllLevels()
	{
		OpenPage(1);
		page.OpenMenu();
		Assert.True(page.menuScriptRef.objs[0].activeSelf);
		Assert.False(page.objs[0].activeSelf);
		page.Open();
		page.OpenWorldSelection();
		Assert.True(page.worldSelectionRef.objs[0].activeSelf);
		page.Open();
		page.NextClick();
		// The unlock comes before the Next delay ends. Level 2 still ends up shown unlocked and
		// the offer is hidden.
		page.unlockalllevels();
		Assert.Equal(15, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked));
		Assert.False(page.objectsType1[2].activeSelf);
		Shows("LEVEL 2", false);
	}

	[Fact]
	public void EnablingThePagePlaysTheEntryTweensAndEndsTheDailyChallenge()
	{
		DailyChallangePage_BM.isDailyChalLevelPlaying = true;
		OpenPage(1);
		Assert.False(DailyChallangePage_BM.isDailyChalLevelPlaying);
		page.gameObject.SetActive(false);
		page.gameObject.SetActive(true);
		// Enabling the page again puts the title at y = 100, and the tween brings it down to 0
		// within 1.1 seconds. Precision 3 allows for float drift.
		Assert.Equal(100f, page.objectsType1[0].transform.position.y, 3);
		Application.RunFrames(1.1f);
		Assert.Equal(0f, page.objectsType1[0].transform.position.y, 3);
	}

	[Fact]
	public void LevelButtonNearTheCheckPointGrowsAndBecomesTheSelectedLevel()
	{
		LevelButtonsCreator_BM creator = Make<LevelButtonsCreator_BM>("Creator");
		creator._sprits = new[] { new Sprite { name = "one" }, new Sprite { name = "two" } };
		Transform check = Make<Transform>("Check");
		LevelSObject[] buttons = new LevelSObject[2];
		for (int i = 0; i < 2; i++) {
			GameObject button = Program.Page("LevelButton" + i);
			buttons[i] = button.AddComponent<LevelSObject>();
			buttons[i].objToCheck = check.gameObject.transform;
			buttons[i].levelsBtnCreatorRef = creator;
			buttons[i].skin = button.AddComponent<SpriteRenderer>();
			buttons[i].lvlNumber = button.AddComponent<TextMesh>();
			buttons[i].lvlNumber.text = (i + 1).ToString();
			// The buttons sit at x = 3.4 and x = 3.6.
			button.transform.position = new Vector3(3.4f + i * 0.2f, 0, 0);
			button.SetActive(true);
		}
		// 1 marks the second button as locked, which gives it the second sprite and an alpha of
		// 0.3.
		buttons[1].isLock = 1;
		LevelSelection_BikeMaster.SelectedLevel = 0;
		Application.RunFrames(0.4f);
		// Within 0.4 seconds no level is selected yet. After 3 more seconds the first button has
		// grown to scale 1.5 and set level 1, while the locked one stays at scale 1.
		Assert.Equal(0, LevelSelection_BikeMaster.SelectedLevel);
		Application.RunFrames(3f);
		Assert.Equal(1, LevelSelection_BikeMaster.SelectedLevel);
		Assert.Equal(1.5f, buttons[0].transform.localScale.x, 2);
		Assert.Equal(1f, buttons[1].transform.localScale.x, 2);
		Assert.Equal("two", buttons[1].skin.sprite.name);
		Assert.Equal(0.3f, buttons[1].skin.color.a);
		Assert.Equal(1f, buttons[0].skin.color.a);
	}
}
