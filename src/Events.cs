/*
 * Logs a message when a SteamVR hand press or a custom button press is routed to it.
 */
using Valve.VR.InteractionSystem;
using UnityEngine;

public class Events : MonoBehaviour
{
    public void OnPress(Hand hand)
    {
        Debug.Log("SteamVR Button pressed!");
    }

    public void OnCustomButtonPress()
    {
        Debug.Log("We pushed our custom button!");
    }
}
