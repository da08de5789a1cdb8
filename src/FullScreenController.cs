using UnityEngine;

public class FullScreenController : MonoBehaviour {

    void Awake() {
        // Runs only while the saved flag is missing or 0; ShowFullScreen sets it to 1, so later
        // launches skip this.
        if (PlayerPrefs.GetInt("EnableFullScreen", 0) == 0) {
            Screen.fullScreen = false;
            // Invoke finds ShowFullScreen by its name string after one second, so renaming that
            // method breaks this call.
            Invoke("ShowFullScreen", 1);
        }
    }

    void ShowFullScreen() {
        Screen.fullScreen = true;
        PlayerPrefs.SetInt("EnableFullScreen", 1);
    }

}
