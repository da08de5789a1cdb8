/*
 * Drives one level button on a scrolling selector. Start picks the button's sprite from its level
 * number and records locked (alpha 0.3) and unlocked (alpha 1) versions of its colour. After a 0.5
 * s delay, each LateUpdate measures the distance to objToCheck; a nearby button grows and becomes
 * the selected level, and any other shrinks back to normal scale.
 */
using UnityEngine;

public class LevelSObject : MonoBehaviour {

    public Transform objToCheck;
    public Transform selected;
    public TextMesh lvlNumber;
    public SpriteRenderer skin;
    public SliderControllerNew sliderControlerRef;
    public LevelButtonsCreator_BM levelsBtnCreatorRef;
    /// <summary>
    /// A value of 1 shows the button dimmed; any other value shows it fully opaque.
    /// </summary>
    public int isLock = 0;

    // Use this for initialization
    Vector3 orgPos;
    bool canCheck = false;

    void Start()
    {
        orgPos = this.transform.localPosition;
        // Focus checks start 0.5 s after Start; LateUpdate does nothing until then.
        Invoke("ActiveChecking", 0.5f);
        UpdateSprite();
        unlockedColor = skin.color;
        unlockedColor.a = 1f;

        lockedColor = skin.color;
        lockedColor.a = 0.3f;
    }

    public void UpdateSprite()
    {     
        // The level text is 1-based, so "3" uses _sprits[2]; text that is not a number throws.
        skin.sprite = levelsBtnCreatorRef._sprits[int.Parse(lvlNumber.text) - 1];
    }

    void ActiveChecking()
    {
        canCheck = true;
    }

    Color unlockedColor;
    Color lockedColor;

    void LateUpdate()
    {
        if (canCheck == false)
            return;

        // The distance is rounded, so 3.4 counts as focused while 3.6 rounds to 4 and does not. If
        // several buttons are that close, each one writes SelectedLevel and the last to run wins.
        if (checkFocusedBtn() < 4)
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("Scale", Vector3.one * 1.5f, "time", 0.5));
            LevelSelection_BikeMaster.SelectedLevel = int.Parse(lvlNumber.text);
        }
        else
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("Scale", Vector3.one, "time", 0.5));
        }

        if (isLock == 1)
        {
            skin.color = lockedColor;
        }
        else
        {
            skin.color = unlockedColor;
        }
    }

    int checkFocusedBtn()
    {
        return Mathf.RoundToInt(Vector3.Distance(this.transform.position, objToCheck.position));
    }
}
