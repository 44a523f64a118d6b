// Stand-in for the Unity player's frame loop: the scene's objects, the frames, the input of one
// frame and the loading of scenes. The start in example/ drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static Action<string> SceneBuilder;
        public static string PendingScene;

        public static KeyCode? KeyDown;
        public static string ClickedLabel;
        public static string ActionDown;

        static double clock;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines =
            new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// Runs one frame of dt seconds: Start once, Update, the coroutines that are due, then
        /// OnGUI, for each script on an active object. A scene asked for loads first.
        /// </summary>
        public static void Step(float dt)
        {
            LoadPending();
            clock += dt;
            Time.deltaTime = dt;
            Time.timeSinceLevelLoad = (float)clock;
            foreach (MonoBehaviour script in Scripts().Where(s => started.Add(s)).ToList())
                Send(script, "Start");
            foreach (MonoBehaviour script in Scripts())
                Send(script, "Update");
            foreach (var entry in routines.ToList())
            {
                if (entry.due > clock + 1e-6 || !routines.Remove(entry) || !Alive(entry.owner))
                    continue;
                Advance(entry.owner, entry.routine);
            }
            foreach (MonoBehaviour script in Scripts())
                Send(script, "OnGUI");
            KeyDown = null;
            ClickedLabel = null;
            ActionDown = null;
        }

        /// <summary>
        /// Ends the current scene's objects and has the start build the scene asked for.
        /// </summary>
        public static void LoadPending()
        {
            if (PendingScene == null)
                return;
            string name = PendingScene;
            PendingScene = null;
            foreach (GameObject go in Objects.ToList())
                Object.Destroy(go);
            routines.Clear();
            started.Clear();
            clock = 0;
            Time.timeSinceLevelLoad = 0;
            SceneBuilder?.Invoke(name);
        }

        /// <summary>
        /// Calls the message of that name on every script of the object, public or private, as
        /// Unity does; an exception is logged and the caller goes on.
        /// </summary>
        public static void SendMessage(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
                Send(script, message, argument);
        }

        /// <summary>
        /// Runs the routine to its next yield and keeps it until its wait is over.
        /// </summary>
        internal static void Advance(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            double wait = routine.Current is WaitForSeconds delay ? delay.seconds : 0;
            routines.Add((owner, routine, clock + wait));
        }

        static bool Alive(MonoBehaviour script)
        {
            return script.gameObject != null && script.gameObject.activeSelf && Objects.Contains(script.gameObject);
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return Objects.Where(go => go.activeSelf).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
        }

        static void Send(MonoBehaviour script, string message, params object[] arguments)
        {
            if (!Alive(script))
                return;
            MethodInfo method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == arguments.Length);
            if (method == null)
                return;
            try
            {
                method.Invoke(script, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
