/*
 * Draws two draggable IMGUI windows each frame whose buttons call StartTimer and EndTimer on the
 * DoorModuleSequenceManager attached to _gameManager.
 */
using UnityEngine;

public class DoorModuleDesktopApp : MonoBehaviour
{
    public Rect windowRect = new Rect(20, 20, 120, 50);
    public Rect windowRect1 = new Rect(20, 100, 120, 50);
    public GameObject _gameManager;

    public void OnGUI()
    {

        windowRect = GUI.Window(0, windowRect, StartTimer, "Start Timer");
        windowRect1 = GUI.Window(1, windowRect1, StopTimer, "Stop Timer");

    }

    private void StartTimer(int windowID)
    {

        // Button coordinates are relative to the window, so the button sits inside it; the manager
        // component is looked up again on each click.
        if (GUI.Button(new Rect(10, 20, 100, 20), "Start Timer"))
        {
            _gameManager.GetComponent<DoorModuleSequenceManager>().StartTimer();
            print("StartTimer");
        }
    }  
    private void StopTimer(int windowID)
    {
        if (GUI.Button(new Rect(10, 20, 100, 20), "Stop Timer"))
        {
            _gameManager.GetComponent<DoorModuleSequenceManager>().EndTimer();
            print("StopTimer");
        }
    }  
}
