using UnityEngine;

/// <summary>
/// Desktop panel whose Start and Stop buttons drive the SequenceManager timer on _gameManager.
/// </summary>
public class DesktopAppForBalanceBeamModule : MonoBehaviour
{
    public GameObject _gameManager;
    public Rect windowRect = new Rect(20, 20, 120, 50);
    public Rect windowRect1 = new Rect(20, 100, 120, 50);

    public void OnGUI()
    {
        // Register the window. Notice the 3rd parameter
        windowRect = GUI.Window(0, windowRect, StartTimer, "Start Timer");
        // Window IDs 0 and 1 must differ. Each returned rect is stored back so the window keeps
        // its position across frames.
        windowRect1 = GUI.Window(1, windowRect1, StopTimer, "Stop Timer");
    }
    // Make the contents of the first window.
    void StartTimer(int windowID)
    {
        if (GUI.Button(new Rect(10, 20, 100, 20), "Start Timer"))
        {
            _gameManager.GetComponent<SequenceManager>().StartTimer();
            print("StartTimer");
        }
    }
    // Make the contents of the seconds window.
    void StopTimer(int windowID)
    {
        if (GUI.Button(new Rect(10, 20, 100, 20), "Stop Timer"))
        {
            _gameManager.GetComponent<SequenceManager>().EndTimer();
            print("StopTimer");
        }
    }
}
