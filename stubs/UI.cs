// Stand-in for Unity's UI (Text, Button, Toggle), its UnityEvents and the SceneManager.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour
    {
        /// <summary>
        /// text is a plain field here, where Unity's Text has a property.
        /// </summary>
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Toggle : MonoBehaviour
    {
        bool on;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        /// <summary>
        /// A new value invokes onValueChanged; the same value does nothing.
        /// </summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        /// <summary>
        /// The current scene's objects end and the named scene is built between frames.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.PendingScene = sceneName;
        }

        /// <summary>
        /// The mode is ignored, and LoadSceneMode has only Single, unlike Unity, whose Additive
        /// mode keeps the scenes already loaded.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            LoadScene(sceneName);
        }
    }
}
