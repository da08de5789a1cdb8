/*
 * Persistent manager, reachable through the static mee, that serialises the level editor's objects
 * into an XML string and saves it either to PlayerPrefs under a six-digit name or to a Parse
 * ULevel row. It also fetches a ULevel row by name. Parse work finishes off the main thread and
 * only sets flags (parseOneLevelReady, Uploaddone, UploadError); Update picks up
 * parseOneLevelReady. Update also runs an hours:minutes:seconds countdown, which a daily challenge
 * request resets to 23:59:60. At start it fetches a version number and, on a mismatch, slides an
 * update popup onto the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Net;
using System.Text;
using Parse;

public class LevelParser : MonoBehaviour
{

    /// <summary>
    /// Gates the countdown in Update, which also re-derives it every frame from whether sec is
    /// still above zero.
    /// </summary>
    public static bool startime = false;
    string timedis;
    float sec;
    int min;
    int hou;
    /// <summary>
    /// Found by name in Start; its font size is a sixtieth of the screen width, so a 1200 px wide
    /// screen gives size 20.
    /// </summary>
    public static GUIText displaytimer;

    /// <summary>
    /// The instance assigned in Start, so static callers can reach it.
    /// </summary>
    public static LevelParser mee;
    private static string levelpath;
    public GUIStyle spublishStyle;
    /// <summary>
    /// One-shot request: the next Update resets the countdown to 23:59:60 and clears this flag.
    /// </summary>
    public static bool dialychallenge;
    public GameObject loadingscreen;
    public GUITexture preloaderScreen;
    private string[] atoz = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "k", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
    public GUITexture updateBtn;
    public GUITexture UpdatePopup;
    public GUITexture CloseBtn;
    public Material[] skybox;

    /// <summary>
    /// The level name, with any .xml suffix removed, is appended to this URL as the levelname query
    /// value.
    /// </summary>
    string countPlayedURL = "http://levels.example/levels/totalplayed.php?levelname=";
    string versioncheckurl = "http://levels.example/levels/currentversion.php";
    /// <summary>
    /// Compared as an integer with the text the version URL returns.
    /// </summary>
    string mycurrentVerion = "21";

    //////// for PARSE ////////////

    bool parseOneLevelReady = false;
    /// <summary>
    /// Result of getOneLevelFromParse; stays null while fetching, on failure, or when no row
    /// matches.
    /// </summary>
    public ParseObject Onelevel;
    ParseQuery<ParseObject> query;

    private static XmlNodeList allnodes;
    /// <summary>
    /// UTF-8 encoding of XmlizedString, taken when saving to the server.
    /// </summary>
    byte[] bytes;

    /// <summary>
    /// Holds an empty main element until saveToServer replaces it with the editor layout.
    /// </summary>
    string XmlizedString = "<main></main>";
    /// <summary>
    /// The level name, used both as the PlayerPrefs key and as the Parse levelname.
    /// </summary>
    public static string _FileName;
    public GUITexture publishpopup;
    public GUITexture publishpopupokbtn;

    /// <summary>
    /// Both flags are cleared when an upload starts, and the save callback then sets exactly one of
    /// them.
    /// </summary>
    public bool UploadError = false;
    public bool Uploaddone = false;

    // Use this for initialization
    void Start()
    {
        loadingscreen.SetActive(false);
        // Both the object and the component are kept across scene loads, so this single instance
        // serves every scene.
        DontDestroyOnLoad(this.gameObject);
        DontDestroyOnLoad(this);
        mee = this;
        startime = true;
        sec = 0;
        min = 0;
        hou = 0;
        displaytimer = GameObject.Find("CountDowntimer").GetComponent<GUIText>();
        displaytimer.fontSize = Screen.width / 60;

        // The level lists start as empty strings, so later GetString and Contains calls always
        // have a value to work on.
        if (!PlayerPrefs.HasKey("ulevelss"))
            PlayerPrefs.SetString("ulevelss", string.Empty);
        if (!PlayerPrefs.HasKey("createulevels"))
            PlayerPrefs.SetString("createulevels", string.Empty);

        print("facebook Inteddd..");
        // Started by name, so it can also be stopped by name.
        StartCoroutine("getCurrentVerion");
    }

    public void getLevelDataAt(string id, bool local)
    {

    }


    void ShowLoading()
    {
        loadingscreen.SetActive(true);
    }

    void HideLoading()
    {
        loadingscreen.SetActive(false);
    }

    //using for getting One Level and Load
    public void getOneLevelFromParse(string namee)
    {
        // Cleared first so a result from an earlier fetch is never mistaken for this one.
        Onelevel = null;

        //For fetching Level
        query = ParseObject.GetQuery("ULevel").WhereEqualTo("levelname", namee);
        Debug.Log("Fetching One Level from Parse " + namee);

        // Runs off the main thread, so it only sets flags; Update picks up parseOneLevelReady and
        // does the Unity-side work on the main thread. If several rows match, the last one wins;
        // a failed query leaves Onelevel null.
        query.FindAsync().ContinueWith(t =>
        {
            if (t.IsFaulted || t.IsCanceled)
            {
                Debug.Log("Error during fetch from database Parse: " + t.Exception);
            }
            else
            {
                foreach (ParseObject po in t.Result)
                {
                    Onelevel = po;
                }
            }
            // The ready flag is set whether or not the query succeeded, so Update reacts to every
            // fetch that finishes.
            Debug.Log("Parse Top Levels Data is Ready....");
            parseOneLevelReady = true;
        });
    }

    public void readDataOneLevelready()
    {

    }



    void parseLevelXMAndLCreateObjs(XmlDocument xmlDoc)
    {

    }



    public static void loadMyObjectsAfterSceneLoad()
    {
    }

    public void UploadXMLDataToParse()
    {
        // Spaces are stripped from the stored user name before it goes into the uname field.
        string userName = PlayerPrefs.GetString(PlayerPrefManager.Last_UserName).Replace(" ", string.Empty);


        UploadError = false;
        Uploaddone = false;
        var parseObject = new ParseObject("ULevel");
        parseObject["xml"] = XmlizedString;
        parseObject["uname"] = userName;
        parseObject["levelname"] = _FileName;
        parseObject["createdBy"] = PlayerPrefs.GetString("userID");

        // The callback runs off the main thread, so it only sets the two flags.
        parseObject.SaveAsync().ContinueWith(t =>
        {
            if (t.IsCompleted && !t.IsFaulted)
            {
                Uploaddone = true;
            }
            else if (t.IsFaulted)
            {
                UploadError = true;
                Debug.Log("Error during submit to database Parse: " + t.Exception);
            }
        });
    }

    void UpdateMeForUpLoadxMLParse()
    {

    }


    byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }


    //___________________________________________________________________________
    //Save/ Upload - Functions

    public void saveToServer(bool local)
    {
        // Saving is only possible in the LevelEditor scene; anywhere else it logs and returns.
        if (Application.loadedLevelName != "LevelEditor")
        {
            print("you are not into LevelEditor saveToServer Not Works..");
            return;
        }
        XmlizedString = getallobj_str();
        // Once a level has been saved in this session, its name is reused so the same entry is
        // overwritten rather than a new one created.
        if (prevCreated.lvledit == true)//overright already this will modify created  file instead of creating new everytime
        {
            _FileName = prevCreated.overwriteLevelName;
            print("Same file saving Overwrite...");
        }
        else
        {
            //create new Level Name
            _FileName = randomIDGenerator();
            print("New file saving..." + _FileName);

        }
        //local saving
        if (local)
        { localSaveFun(); }
        else
        {
            // The loading screen is shown before the asynchronous upload starts.
            if (loadingscreen)
                loadingscreen.SetActive(true);
            bytes = StringToUTF8ByteArray(XmlizedString);
            UploadXMLDataToParse();
        }
    }

    void localSaveFun()
    {
        // The layout XML is stored with the level name itself as the key.
        PlayerPrefs.SetString(_FileName, XmlizedString);
        // createulevels is one string of names joined by underscores; Contains is a substring test
        // on that whole string.
        if (!PlayerPrefs.GetString("createulevels").Contains(_FileName))
        {
            print("saved prev level in local database=" + PlayerPrefs.GetString("createulevels"));

            // With an empty list the name is added without a separator: "" becomes "123456", then
            // "123456_654321".
            if (PlayerPrefs.GetString("createulevels").Length < 2)
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + _FileName);
            else
                PlayerPrefs.SetString("createulevels", PlayerPrefs.GetString("createulevels") + "_" + _FileName);

            // The sky, distance, published and user-name entries are written only the first time a
            // name joins the list.
            PlayerPrefs.SetInt(_FileName + "skyboxnumber", Menu.skyboxnumber);
            PlayerPrefs.SetInt(_FileName + "lvldistance", Menu.lvldistance);
            PlayerPrefs.SetString(_FileName + "ispublished", "false");
            PlayerPrefs.SetString(_FileName + "uname", PlayerPrefs.GetString(PlayerPrefManager.Last_UserName));

            // Marks the level as previously created so the next save overwrites it under the same
            // name.
            prevCreated.overwriteLevelName = _FileName;
            prevCreated.lvledit = true;
        }
        print("saved to local =" + PlayerPrefs.GetString("createulevels") + " " + _FileName + "uname=" + PlayerPrefs.GetString(_FileName + "uname"));
    }

    string randomIDGenerator()
    {
        // Random.Range with int arguments excludes the maximum, so each of the six digits is 1 to
        // 8, for example "381724", which gives 262144 possible names.
        return UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString() + UnityEngine.Random.Range(1, 9).ToString();
    }
    //__________________________________________________________________

    //Loading getAllobjPos_str
    string getallobj_str()
    {
        // The root's skyno attribute packs sky number and distance, so sky 2 with distance 500
        // gives "2_500".
        string filecontents = "<levels skyno='" + Menu.skyboxnumber + "_" + Menu.lvldistance + "'>";

        print("getAllObjs=" + MainView.allobjs + "_" + MainView.allobjs.Count);

        foreach (GameObject obj in MainView.allobjs)
        {
            // Destroyed objects still in the list compare as null in Unity and are skipped.
            if (obj)
            {
                // Each object is written as one el element holding its name, world x and y, and z
                // rotation.
                filecontents += "<el name='" + obj.name + "' xx='" + obj.transform.position.x + "' yy='" + obj.transform.position.y + "' rotz='" + obj.transform.eulerAngles.z + "' />";
            }
        }
        filecontents += "</levels>";
        Debug.Log("Saving XML=" + filecontents);

        return filecontents;
    }

    // Update is called once per frame
    void Update()
    {
        if (parseOneLevelReady)
        {
            // The flag is cleared before processing, so each fetch is handled exactly once, on the
            // main thread.
            parseOneLevelReady = false;
            readDataOneLevelready();
        }

        UpdateMeForUpLoadxMLParse();

        if (Input.GetMouseButtonDown(0))
        {
        }

        if (dialychallenge)
        {
            dialychallenge = false;
            sec = 60;
            min = 59;
            hou = 23;
        }

        if (startime)
        {
            // Worked trace: at 0:1:0.5, seconds fall below 1 and the clock becomes 0:0:60.
            sec -= Time.deltaTime;
            if (Mathf.Floor(sec) == 0 && min != 0)
            {
                sec = 60;
                min--;
            }

            // When the last minute's seconds run out, an hour is taken off and minutes refill to
            // 59 with seconds at 60; at 0 hours the countdown ends.
            if (min == 0 && Mathf.Floor(sec) == 0)
            {
                // At 1:0:0.4 the clock becomes 0:59:60. At 0:0:0.4 the hour is held at 0 and
                // seconds keep falling until the check below stops the countdown.
                hou--;
                if (hou < 0)
                {
                    hou = 0;
                }
                else
                {
                    min = 59;
                    sec = 60;
                }
            }
            // Values are not zero-padded, so five minutes seven seconds shows as "0:5:7".
            timedis = "" + hou + ":" + min + ":" + Mathf.Floor(sec);
        }

        // A positive sec, for example after a daily challenge reset, turns the countdown back on.
        if (sec <= 0)
        {
            startime = false;
        }
        else
        { startime = true; }
    }

    void forerrorpop(Vector2 poss)
    {
        // The tap position is tested against each button's screen rectangle.
        if (updateBtn.GetScreenRect().Contains(poss))
        {
            Application.OpenURL("market://details?id=com.calvivia.stuntman3d");
        }
        if (CloseBtn.GetScreenRect().Contains(poss))
        {
            // Close slides the three popup parts off screen over 0.5 s, then loads the Menu scene
            // one second later through gomenuf.
            Premenu.runWithOutStop = true;
            iTween.MoveTo(UpdatePopup.gameObject, iTween.Hash("y", -0.45, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
            iTween.MoveTo(updateBtn.gameObject, iTween.Hash("y", -0.48, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
            iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y", -0.65, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
            Invoke("gomenuf", 1);
        }
    }

    void gomenuf()
    {
        Application.LoadLevel("Menu");
    }

    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        // The request is synchronous and blocks the calling thread until the response is read.
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);

        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                // Only status codes 200 to 298 count as success; any other code returns an empty
                // string.
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We will read data via the response stream
                        char[] cs = new char[80];
                        // Reads 80 chars at a time to the end, appending only the chars read.
                        int read;
                        while ((read = reader.Read(cs, 0, cs.Length)) > 0)
                        {
                            html += new string(cs, 0, read);
                        }
                    }
                }
            }
        }
        catch
        {
            // Any exception, including network failures, gives an empty string instead of
            // throwing.
            return string.Empty;
        }
        return html;
    }

    IEnumerator hitCountPlay(string lvl)
    {
        // Only the part before the first dot is kept, so "123456.xml" becomes "123456".
        if (lvl.Contains(".xml"))
            lvl = lvl.Split('.')[0];

        WWW www = new WWW(countPlayedURL + lvl);
        Debug.Log("play count incrementor" + lvl);
        yield return www;
        // The response is only logged; the play count is kept on the server.
        if (www.error == null)
        {
            print("added play count +++");
        }
    }

    public static void shareMyLevelCode(string levelcodee)
    {
        Dictionary<string, object> shareParams = new Dictionary<string, object>
        {
            { "link", "http://bribevia.example/apps/moregames/share.php?game_id=com.calvivia.stuntman3d"},
            {"name", "My Level code: "+levelcodee},
            {"picture","http://bribevia.example/apps/moregames/images/2697stuntman3d.jpg"},
            {"caption", "Stunt Man 3D -New Bike Racing Game"},
            {"description","Can you Play my created level in stuntman 3D -New Bike Racing Game"}
        };
    }

    IEnumerator getCurrentVerion()
    {
        WWW www = new WWW(versioncheckurl);
        Debug.Log("kiran getting versionr");
        yield return www;
        // On a network error nothing happens and no popup appears.
        if (www.error == null)
        {
            // int.Parse throws if the server text is not an integer, which ends the coroutine. Any
            // difference, higher or lower, brings up the popup.
            if (int.Parse(mycurrentVerion) != int.Parse(www.text))
            {

                print("kiran got current version=" + www.text + "!==?? myveriosn=" + mycurrentVerion);
                // The update popup, its button and the close button slide into view over 0.5 s.
                Premenu.runWithOutStop = false;
                iTween.MoveTo(UpdatePopup.gameObject, iTween.Hash("y", 0.62, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
                iTween.MoveTo(updateBtn.gameObject, iTween.Hash("y", 0.66, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
                iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y", 0.8, "time", 0.5f, "delay", 0, "easetype", "easeInExpo"));
            }
        }
    }

}
