/*
 * Exposes the SteamVR "InteractUI" boolean action as a public field for other components to read.
 */
using UnityEngine;
using Valve.VR;

public class Button_controller : MonoBehaviour
{
    public SteamVR_Action_Boolean uiInteractAction = SteamVR_Input.GetAction<SteamVR_Action_Boolean>("InteractUI");
}
