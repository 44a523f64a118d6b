using UnityEngine;

/// <summary>
/// The same two-button panel, but it drives ObstacleSequenceMaster on _gameManager.
/// </summary>
public class DesktopViewApp : MonoBehaviour
{
    public GameObject _gameManager;
    public Rect windowRect = new Rect(20, 20, 120, 50);
    public Rect windowRect1 = new Rect(20, 100, 120, 50);

    public void OnGUI()
    {
        // Register the window. Notice the 3rd parameter
        windowRect = GUI.Window(0, windowRect, StartTimer, "Start Timer");
        // Window IDs must stay distinct. Button rects below are relative to their own window, not
        // to the screen.
        windowRect1 = GUI.Window(1, windowRect1, StopTimer, "Stop Timer");
    }
    // Make the contents of the first window.
    void StartTimer(int windowID)
    {
        if (GUI.Button(new Rect(10, 20, 100, 20), "Start Timer"))
        {
            _gameManager.GetComponent<ObstacleSequenceMaster>().StartTimer();
            print("StartTimer");
        }
    }
    // Make the contents of the seconds window.
    void StopTimer(int windowID)
    {
        if (GUI.Button(new Rect(10, 20, 100, 20), "Stop Timer"))
        {
            _gameManager.GetComponent<ObstacleSequenceMaster>().EndTimer();
            print("StopTimer");
        }
    }
}
