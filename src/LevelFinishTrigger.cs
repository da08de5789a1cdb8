/*
 * Ends a level when the bike's collision body enters this 2D trigger and reports the trigger's
 * position. In play mode the game controller is told; with isEditor set the level editor
 * controller is told, unless a tutorial is running, in which case the hit only advances the
 * tutorial.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour
{
    public bool isEditor = false;// to differentiate between levels for the editor

    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (isEditor == false)
        {
            // Only the collider named exactly BikeCollisionBody counts; any other part of the bike
            // or scenery is ignored.
            if (colInfo.name == "BikeCollisionBody")
            {
                // In play mode a body tagged Opponent never finishes the level, so only the
                // player's bike can.
                if (colInfo.tag != "Opponent")
                {                    
                    // The completed flag keeps a second overlap from reporting completion twice.
                    if (GameController.isLevelCompleted == false)
                    {
                        GameController.NotifyLevelComplete(transform.position);
                    }
                }
            }
        }
        else//levelEditor is On
        {
            if (colInfo.name == "BikeCollisionBody")
            {
                {
                    if (LevelEditorController.isLevelCompleted == false)
                    {
                        // While tutorial help is active, the trigger moves the tutorial to its
                        // next step instead of completing the level.
                        if (Tutorialhelp.Obj && Tutorialhelp.HelpMode)
                        {
                            Tutorialhelp.Helpcount++;
                            Tutorialhelp.Obj.Nexthelp();
                        }
                        else
                        LevelEditorController.NotifyLevelComplete(transform.position);
                    }
                }
            }
        }
    }
}
