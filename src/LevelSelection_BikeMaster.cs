/*
 * Level selection page for the current world. Open reads the world's unlocked count from
 * PlayerPrefs, shows that level, and limits the previous and next buttons to levels 1 to 15. Next
 * and Prev step M_currentLevel and animate the play button's fill, and the label and lock overlay
 * are refreshed when the animation ends. OpenUpgrade moves on to the upgrade page only for
 * unlocked levels and otherwise asks the ad manager for a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection_BikeMaster : MonoBehaviour
{

    /// <summary>
    /// The level the page is showing, shared statically; the button states keep it between 1 and
    /// 15.
    /// </summary>
    public static int M_currentLevel = 1;
    /// <summary>
    /// Set here by OpenUpgrade and also by a focused LevelSObject button.
    /// </summary>
    public static int SelectedLevel;

    public Menu_BikeMaster menuScriptRef;
    public UpgradePage_BikeMaster upgradeScriptRef;
    public SelectWorld_BM worldSelectionRef;
    public RateUs_BM rateScriptRef;
    /// <summary>
    /// Turned on by Open and off by Close.
    /// </summary>
    public GameObject[] objs;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
    public Image title;
    public Sprite[] titleImgs;
    public Image PlayBtnn;
    public static LevelSelection_BikeMaster mee;

    public Text LevlNumb_txt;
    public GameObject LockBtn;

    public Button[] nxtBtnns;

    void Start()
    {
        
        mee = this;
        
    }
    public void showrating()
    {
        Debug.Log("showrate");
    }

    int levelsUnlocked = 1;

    // Unlock progress is kept per world, under the selected world's key.
    string worldKey
    {
        // World 2 uses the Wb key; any other world uses the Wa key.
        get { return SelectWorld_BM.selectedWorld == 2 ? PlayerPrefManager.levels_Wb_Unlocked : PlayerPrefManager.levels_Wa_Unlocked; }
    }

    public void Open()
    {
        

        foreach (GameObject obj in objs)
            obj.SetActive(true);

        // The current level is the selected world's highest unlocked level.
        M_currentLevel = PlayerPrefManager.getIntVal(worldKey, 1);


        // Once a world has 15 levels unlocked, objectsType1[2] is hidden for worlds 1 and 2.
        if (SelectWorld_BM.selectedWorld == 1)
        {
            if (PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1) >= 15)
            {
                objectsType1[2].SetActive(false);
            }
        }
        else if (SelectWorld_BM.selectedWorld == 2)
        {
            if (PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, 1) >= 15)
            {
                objectsType1[2].SetActive(false);
            }
        }

        nxtBtnns[0].interactable=true;
        nxtBtnns[1].interactable = true;

        // Previous is disabled at level 1, and next is disabled at 15 or above.
        if (M_currentLevel == 1)
        {
            nxtBtnns[0].interactable = false;
        }
        if (M_currentLevel >=15)
        {
            nxtBtnns[1].interactable=false;
        }

        // M_currentLevel was just read from this same key, so this check always passes here and
        // the lock is hidden.
        if (PlayerPrefManager.getIntVal(worldKey, 1) >= M_currentLevel)
        {
            LockBtn.SetActive(false);
        }
        else
        {
            LockBtn.SetActive(true);
        }

        LevlNumb_txt.text = "LEVEL " + M_currentLevel;

        if (PlayerPrefManager.getIntVal(worldKey, 1) >= M_currentLevel)
        {
            LockBtn.SetActive(false);
        }
        else
        {
            LockBtn.SetActive(true);
        }
        AdManager.instance.RunActions(AdManager.PageType.LvlSelection,LevelsManager.levelToLoad, 0);

    }

    public void NextClick()
    {
        // Fades the play button out over 0.2 s, then back in after 0.3 s; ShowLevelAndLock then
        // refreshes the label and lock.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "easetype", iTween.EaseType.linear, "time", 0.2f, "onupdate", "UpdateText"));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "easetype", iTween.EaseType.linear, "time", 0.2f, "delay", 0.3f, "onupdate", "UpdateText", "oncomplete", "ShowLevelAndLock"));
        // The step happens at once, while the label and lock update only when the second fade
        // completes.
        M_currentLevel++;
     

        // Label and lock are cleared during the fade; ShowLevelAndLock restores them.
        LevlNumb_txt.text = string.Empty;
          LockBtn.SetActive(false);

        nxtBtnns[0].interactable = true;

          // Stepping from 14 to 15 disables the next button.
          if (M_currentLevel ==15)
          {
              nxtBtnns[1].interactable = false;
          }
     

    }
    public void PrevClick()
    {
        // The lock is hidden at once and reappears, if needed, when the fade ends.
        LockBtn.SetActive(false);
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "easetype", iTween.EaseType.linear, "time", 0.2f, "onupdate", "UpdateText"));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "easetype", iTween.EaseType.linear, "time", 0.2f, "delay", 0.3f, "onupdate", "UpdateText", "oncomplete", "ShowLevelAndLock"));

        M_currentLevel--;
        LevlNumb_txt.text = string.Empty;
        nxtBtnns[1].interactable = true;
        if (M_currentLevel == 1)
        {
            nxtBtnns[0].interactable = false;
        }
    }
    void ShowLevelAndLock()
    {
        LevlNumb_txt.text = "LEVEL " + M_currentLevel;
        // The lock shows when the level is above the unlocked count: with 5 unlocked, level 7
        // shows it.
        if (PlayerPrefManager.getIntVal(worldKey, 1) >= M_currentLevel)
        {
            LockBtn.SetActive(false);
        }
        else
        {
            LockBtn.SetActive(true);
        }

    }

    /// <summary>
    /// Receives the tween value (1 down to 0, then back up to 1) as the play button's fill amount.
    /// </summary>
    void UpdateText(float val)
    {
        PlayBtnn.fillAmount = val;
    }


    float moveValue = 100f;
    void OnEnable()
    {
        foreach (GameObject obj in objectsType1)
        {
            // MoveFrom starts each object 100 units above its place and slides it down in 1 s;
            // objectsType2 rise from below and objectsType3 fade in from transparent.
            iTween.MoveFrom(obj, iTween.Hash("y", obj.transform.position.y + moveValue, "time", 1));
        }

        foreach (GameObject obj in objectsType2)
        {
            iTween.MoveFrom(obj, iTween.Hash("y", obj.transform.position.y - moveValue, "time", 1));
        }

        foreach (GameObject obj in objectsType3)
        {
            iTween.FadeFrom(obj, iTween.Hash("a", 0, "time", 0.5f));
        }

        // Opening this page always clears the daily challenge flag.
        DailyChallangePage_BM.isDailyChalLevelPlaying = false;
    }


    public void Close()
    {
        foreach (GameObject obj in objs)
            obj.SetActive(false);
    }

    ////function call from editor.
    public void OpenWorldSelection()
    {
        Close();
        worldSelectionRef.Open();
    }


    public void OpenMenu()
    {
        Close();
        menuScriptRef.Open(0);
    }

    public void StoreLevlsunlock()
    {
        Debug.Log("unlock levels..");
    }
    public void unlockalllevels()
    {
        // Both worlds are set to the 15-level maximum, and the lock is refreshed for the level on
        // screen.
        PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, 15);
        PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, 15);
        objectsType1[2].SetActive(false);
        ShowLevelAndLock();
    }

    public void OpenUpgrade()
    {
        Debug.Log("SelectedLevel " + M_currentLevel + " stats " + PlayerPrefManager.getIntVal(worldKey, 1));

        // An unlocked level becomes SelectedLevel and opens the upgrade page; a locked one goes to
        // the ad manager's purchase call instead.
        if (PlayerPrefManager.getIntVal(worldKey, 1) >= M_currentLevel)
        {
            SelectedLevel = M_currentLevel;
            Close();
            upgradeScriptRef.gameObject.SetActive(true);
            upgradeScriptRef.Open();
        }else{
            AdManager.instance.BuyItem (2, true, this.gameObject);
               
        }
        
    }
   
}
