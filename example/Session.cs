/*
 * Drives a loaded scene from text commands, one per line. Run hands Scenes.Build to the engine as
 * its scene builder, loads the first scene and passes each line to Execute. Commands that stand
 * for time or input advance the engine by 0.1 s frames with Engine.Step, while press, call, set,
 * move, trigger and exit act at once and run no frame. Find, Convert and Format use reflection to
 * turn names into GameObjects from Engine.Objects, text into typed values, and component state
 * back into invariant-culture text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the operator's commands, one a line, against the loaded scene; frames are 0.1 s.
/// </summary>
public static class Session
{
    const float Frame = 0.1f;

    public static void Run(string sceneName, TextReader input)
    {
        Engine.SceneBuilder = Scenes.Build;
        Load(sceneName);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            try
            {
                Execute(line);
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps an exception thrown inside an invoked method or property setter
                // in TargetInvocationException. The inner exception is therefore logged as the
                // script's own error, not as a bad command.
                Debug.LogException(e.InnerException);
            }
            catch (Exception e)
            {
                // Any other failure, such as an unknown name, a bad number or a missing argument
                // word, reports the line, and the session carries on with the next one.
                Console.WriteLine("Could not run '" + line + "': " + e.Message);
            }
            // A scene that a script asked for is built between frames, and its first frame runs.
            if (Engine.PendingScene != null)
                Engine.Step(Frame);
        }
    }

    static void Load(string sceneName)
    {
        if (!Scenes.All.ContainsKey(sceneName))
        {
            Console.WriteLine("Unknown scene: " + sceneName);
            return;
        }
        // LoadScene only records the name in Engine.PendingScene, so this step is needed before
        // the new objects can be found. An unknown name returns above and loads nothing.
        SceneManager.LoadScene(sceneName);
        Engine.Step(Frame);
    }

    static void Execute(string line)
    {
        // Empty entries are dropped, so several spaces still separate words. rest keeps everything
        // after the command word, inner spaces included, so "click Start Timer" sets ClickedLabel
        // to "Start Timer", the label GUI.Button compares.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "wait":
                // A wait rounds up to whole frames: "wait 0.05" runs one frame and "wait 0.6" runs
                // six, because a remainder below 1e-6 left by subtracting 0.1f does not count as
                // time still to wait.
                for (double left = Number(words[1]); left > 1e-6; left -= Frame)
                    Engine.Step(Frame);
                break;
            case "click":
                Engine.ClickedLabel = rest;
                Engine.Step(Frame);
                break;
            case "key":
                Engine.KeyDown = Enum.Parse<KeyCode>(words[1]);
                Engine.Step(Frame);
                break;
            case "vr":
                Engine.ActionDown = words[1];
                Engine.Step(Frame);
                break;
            case "press":
                // A target without a Button makes press do nothing. This command and those below
                // run no frame, so anything a script does per frame shows only after a later wait
                // or input command.
                Find(words[1]).GetComponent<Button>()?.onClick.Invoke();
                break;
            case "call":
                Call(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                break;
            case "set":
                Set(Find(words[1]), words[2], words[3]);
                break;
            case "move":
                Find(words[1]).transform.position = new Vector3((float)Number(words[2]), (float)Number(words[3]), (float)Number(words[4]));
                break;
            case "trigger":
                Engine.SendMessage(Find(words[1]), "OnTriggerEnter", Find(words[2]).GetComponent<Collider>());
                break;
            case "exit":
                Engine.SendMessage(Find(words[1]), "OnCollisionExit", new Collision(Find(words[2]).GetComponent<Collider>()));
                break;
            case "load":
                Load(words[1]);
                break;
            case "show":
                Show(Find(words[1]));
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                break;
        }
    }

    static GameObject Find(string name)
    {
        GameObject found = Engine.Objects.FirstOrDefault(go => go.name == name);
        if (found == null)
            throw new ArgumentException("no object named " + name);
        return found;
    }

    static double Number(string text)
    {
        return double.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Calls a public method of the first component that has it, as a UI button's wired click
    /// does.
    /// </summary>
    static void Call(GameObject target, string methodName, string argument)
    {
        int count = argument == null ? 0 : 1;
        // Components are tried in the order they were added, Transform first. Only the first one
        // with a public method of that name and parameter count is called. One word after the
        // method name selects a one-parameter method, no word a parameterless one, and any further
        // words are dropped.
        foreach (Component component in target.GetComponents<Component>())
        {
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
            if (method == null)
                continue;
            object[] arguments = count == 0 ? new object[0] : new[] { Convert(argument, method.GetParameters()[0].ParameterType) };
            method.Invoke(component, arguments);
            return;
        }
        Console.WriteLine("No method " + methodName + " on " + target.name);
    }

    /// <summary>
    /// Sets a public field or property of the first component that has it, as an inspector edit
    /// does.
    /// </summary>
    static void Set(GameObject target, string memberName, string value)
    {
        foreach (Component component in target.GetComponents<Component>())
        {
            FieldInfo field = component.GetType().GetField(memberName);
            PropertyInfo property = component.GetType().GetProperty(memberName);
            // A field wins over a property of the same name, and a read-only property passes the
            // search on to the next component. For example, "set HideToggle isOn true" sets
            // Toggle.isOn, whose setter fires onValueChanged.
            if (field != null)
                field.SetValue(component, Convert(value, field.FieldType));
            else if (property != null && property.CanWrite)
                property.SetValue(component, Convert(value, property.PropertyType));
            else
                continue;
            return;
        }
        Console.WriteLine("No member " + memberName + " on " + target.name);
    }

    static object Convert(string value, Type type)
    {
        // Checks run in this order: text stays text, enum names parse, and a name stands for a
        // GameObject or for its first component of a fitting type, with First throwing if there is
        // none. Anything else goes to ChangeType, which reads "0.4" as 0.4 for a float.
        if (type == typeof(string))
            return value;
        if (type.IsEnum)
            return Enum.Parse(type, value);
        if (type == typeof(GameObject))
            return Find(value);
        if (typeof(Component).IsAssignableFrom(type))
            return Find(value).GetComponents<Component>().First(type.IsInstanceOfType);
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prints the object as the inspector shows it: whether it is active, its position and scale,
    /// and each component's public fields and settable properties.
    /// </summary>
    static void Show(GameObject target)
    {
        Console.WriteLine(target.name + ": active " + target.activeSelf + ", position " + target.transform.position + ", scale " + target.transform.localScale);
        foreach (Component component in target.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Type type = component.GetType();
            var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Select(f => f.Name + " " + Format(f.GetValue(component), 0));
            // DeclaredOnly keeps inherited properties such as name out, so a line shows only what
            // the component's own type adds, as in "Renderer: material Material1".
            var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                .Where(p => p.CanWrite)
                .Select(p => p.Name + " " + Format(p.GetValue(component), 0));
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", fields.Concat(properties)));
        }
    }

    static string Format(object value, int depth)
    {
        switch (value)
        {
            case null:
                return "null";
            case GameObject go:
                return Engine.Objects.Contains(go) ? go.name : "Missing";
            case UnityEngine.Object obj:
                return obj.name;
            case string text:
                return "\"" + text + "\"";
            // Enums land here too, so an enum field prints its name, as in "currentMode PC", and a
            // float prints its shortest invariant form, such as 0.29900002.
            case IFormattable number:
                return number.ToString(null, CultureInfo.InvariantCulture);
            case IEnumerable items:
                return "[" + string.Join(", ", items.Cast<object>().Select(item => Format(item, depth + 1))) + "]";
        }
        Type type = value.GetType();
        Type declaring = type.GetMethod("ToString", Type.EmptyTypes).DeclaringType;
        // A type with its own ToString, such as Vector3, prints through it; any other struct or
        // class lists its public fields, so a Rect(0, 0, 1, 1) prints as {x 0, y 0, width 1,
        // height 1}. Past depth 3, ToString is used anyway, which ends recursion through objects
        // that lead back to themselves.
        if ((declaring != typeof(object) && declaring != typeof(ValueType)) || depth > 3)
            return value.ToString();
        return "{" + string.Join(", ", type.GetFields().Select(f => f.Name + " " + Format(f.GetValue(value), depth + 1))) + "}";
    }
}
