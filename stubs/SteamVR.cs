// Stand-in for SteamVR's input: boolean actions looked up by name, pressed by the start for one
// frame, the project's generated action set with its "Button" action, and the Hand.
using System.Collections.Generic;
using UnityEngine;

namespace Valve.VR
{
    public enum SteamVR_Input_Sources
    {
        Any
    }

    public class SteamVR_Action_Boolean
    {
        internal string actionName;

        public bool GetStateDown(SteamVR_Input_Sources inputSource)
        {
            return Engine.ActionDown == actionName;
        }

        public override string ToString()
        {
            return actionName;
        }
    }

    public static class SteamVR_Input
    {
        static readonly Dictionary<string, SteamVR_Action_Boolean> actions = new Dictionary<string, SteamVR_Action_Boolean>();

        public static T GetAction<T>(string actionName) where T : SteamVR_Action_Boolean, new()
        {
            if (!actions.TryGetValue(actionName, out SteamVR_Action_Boolean action))
                actions[actionName] = action = new T { actionName = actionName };
            return (T)action;
        }
    }

    /// <summary>
    /// SteamVR generates this class from the project's bindings; the project binds "Button".
    /// </summary>
    public class SteamVR_Actions
    {
        public static readonly SteamVR_Input_ActionSet_default _default = new SteamVR_Input_ActionSet_default();
    }

    public class SteamVR_Input_ActionSet_default
    {
        public SteamVR_Action_Boolean Button => SteamVR_Input.GetAction<SteamVR_Action_Boolean>("Button");
    }
}

namespace Valve.VR.InteractionSystem
{
    public class Hand : MonoBehaviour
    {
    }
}
