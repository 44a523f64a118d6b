/*
 * Builds each scene's objects in code rather than from a scene file. All maps a scene name to its
 * builder, and Build runs the builder for a name; Session hands Build to the engine as its scene
 * builder. Each builder creates GameObjects, adds the scripts' components and assigns the
 * references an inspector would hold. Small helpers make named, inactive, tagged and posed objects
 * and blank materials. Object names are part of the contract, because commands and tests find
 * objects by name, such as "GameManager", "Beam" or "Head".
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Valve.VR.InteractionSystem;

/// <summary>
/// Builds each scene in code: its objects, their components and the inspector's wiring.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keys are the only names Build and Session's load accept. Menu lists the same six module
    /// names for its buttons, so a new module needs an entry in both places.
    /// </summary>
    public static readonly Dictionary<string, System.Action> All = new Dictionary<string, System.Action>
    {
        { "Menu", Menu },
        { "BalanceBeam", BalanceBeam },
        { "Doorway", Doorway },
        { "Obstacle", Obstacle },
        { "Box", Box },
        { "Beam", Beam },
        { "Tools", Tools },
    };

    public static void Build(string sceneName)
    {
        if (All.TryGetValue(sceneName, out System.Action build))
            build();
        else
            Debug.Log("Scene '" + sceneName + "' couldn't be loaded: there is no such scene.");
    }

    static void Menu()
    {
        new GameObject("Manager").AddComponent<InputSwitch>();
        // Each button object is named after its scene, so "press Doorway" finds it. Its
        // LoadModuleButton gets that name as the scene to load.
        foreach (string sceneName in new[] { "BalanceBeam", "Doorway", "Obstacle", "Box", "Beam", "Tools" })
        {
            GameObject button = new GameObject(sceneName);
            button.AddComponent<Button>();
            button.AddComponent<LoadModuleButton>().sceneName = sceneName;
        }
    }

    static void BalanceBeam()
    {
        GameObject manager = new GameObject("GameManager");
        SequenceManager sequence = manager.AddComponent<SequenceManager>();
        // The desktop app's _gameManager is the GameManager object itself, the one holding the
        // sequence manager; Doorway and Obstacle wire it the same way.
        manager.AddComponent<DesktopAppForBalanceBeamModule>()._gameManager = manager;
        sequence._displayText = Named<Text>("DisplayText");
        sequence._menuPop = Inactive("TrialMenu");
        sequence._ModeSubmitMenu = Inactive("SubmitMenu");
        sequence._balanceBeam = PosedBeam();
        sequence._initialPos = new GameObject("InitialPos");
        sequence.sceneName = "Menu";
        // Player gets only a collider, and no field here refers to it.
        Named<Collider>("Player");
    }

    static void Doorway()
    {
        GameObject manager = new GameObject("GameManager");
        DoorModuleSequenceManager sequence = manager.AddComponent<DoorModuleSequenceManager>();
        manager.AddComponent<DoorModuleDesktopApp>()._gameManager = manager;
        sequence._displayText = Named<Text>("DisplayText");
        sequence._menuPop = Inactive("TrialMenu");
        sequence._ModeSubmitMenu = Inactive("SubmitMenu");
        sequence._doorObject = new GameObject("Door");
        sequence.midWalls = new[] { new GameObject("MidWall1"), new GameObject("MidWall2") };
    }

    static void Obstacle()
    {
        GameObject manager = new GameObject("GameManager");
        ObstacleSequenceMaster master = manager.AddComponent<ObstacleSequenceMaster>();
        manager.AddComponent<DesktopViewApp>()._gameManager = manager;
        master._pylon = new GameObject("Pylon");
        master.dummy = new GameObject[8];
        for (int i = 0; i < master.dummy.Length; i++)
            master.dummy[i] = new GameObject("Dummy" + (i + 1));
        master._startpoint = new GameObject("StartPoint");
        master._submission = Inactive("Submission");
        master._CurrentConditiontext = Named<Text>("ConditionText");
        // _arr starts empty; the Obstacle test counts the "Pylon(Clone)" entries that Show prints
        // from it after each course.
        master._arr = new List<GameObject>();
    }

    static void Box()
    {
        GameObject head = new GameObject("Head");
        head.AddComponent<GetHeadPosition>();
        CollisionDetector detector = head.AddComponent<CollisionDetector>();
        head.AddComponent<Collider>();
        detector._startTimer = Tagged("StartTimer");
        detector._endTimer = Tagged("EndTimer");
        new GameObject("Desktop").AddComponent<BoxDesktopWindow>()._gameManager = head;
    }

    static void Beam()
    {
        GameObject beam = PosedBeam();
        // Both scripts live on the beam, so "call Beam" and "set Beam" reach them through one
        // object. A member that both types had would resolve to balancebeam, because it is added
        // first.
        balancebeam measures = beam.AddComponent<balancebeam>();
        Preset_BtnSetting presets = beam.AddComponent<Preset_BtnSetting>();
        measures.current_height = Named<Text>("HeightText");
        measures.current_width = Named<Text>("WidthText");
        measures.current_length = Named<Text>("LengthText");
        measures.current_thickness = Named<Text>("ThicknessText");
        // The renderer starts on the first of the three materials; the Beam test's VR button
        // presses move it to Material3 and back to Material1.
        measures._mat = new[] { Blank("Material1"), Blank("Material2"), Blank("Material3") };
        beam.AddComponent<Renderer>().material = measures._mat[0];
        presets._beamLegs1 = new GameObject("Leg1");
        presets._beamLegs2 = new GameObject("Leg2");
        presets._beamLegs3 = new GameObject("Leg3");
        presets._mat = Blank("PresetMaterial");

        GameObject toggle = new GameObject("HideToggle");
        toggle.AddComponent<Toggle>();
        toggle.AddComponent<Hide_unhide_beam>().beamObject = beam;
        Named<Elevator>("Lift").beam = beam.transform;
        Teleporttobeam teleport = Named<Teleporttobeam>("Teleport");
        teleport._initialPos = new GameObject("InitialPos").transform;
        teleport._initialPos.position = new Vector3(0, 0, -4);
        teleport._cameraRig = new GameObject("CameraRig").transform;
        GameObject foot = new GameObject("Foot");
        // Foot's collider lets "exit Beam Foot" build a Collision from it, and the Beam test
        // expects this AudioSource to be playing afterwards.
        foot.AddComponent<AudioSource>();
        foot.AddComponent<Collider>();
    }

    static void Tools()
    {
        GameObject csv = new GameObject("CSV");
        csv.AddComponent<CSVWriter>().myPlayerList.player = new[]
        {
            new CSVWriter.Player(1, 0f, 4.5f),
            new CSVWriter.Player(2, 4.5f, 9.25f),
        };
        // Application.dataPath ends in Assets, so ".." reaches a CSVFolder beside it. The file is
        // read while the scene is built, and a missing file makes File.ReadAllText throw at that
        // point.
        string presets = Path.Combine(Application.dataPath, "..", "CSVFolder", "ReadSequenceCSV.csv");
        csv.AddComponent<CSVReader>().textAssetData = new TextAsset(File.ReadAllText(presets)) { name = "ReadSequenceCSV" };

        // DropdownSample's references are private fields, so Wire sets them by name. A misspelt
        // name gives a null FieldInfo, and the SetValue call then throws.
        DropdownSample sample = Named<DropdownSample>("Dropdowns");
        Wire(sample, "text", Named<TextMeshProUGUI>("SelectionText"));
        Wire(sample, "dropdownWithoutPlaceholder", Named<TMP_Dropdown>("Dropdown"));
        TMP_Dropdown withPlaceholder = Named<TMP_Dropdown>("DropdownWithPlaceholder");
        withPlaceholder.value = -1;
        Wire(sample, "dropdownWithPlaceholder", withPlaceholder);
        Named<Events>("Events");
        Named<Hand>("RightHand");
        Named<Button_controller>("Controller");
    }

    /// <summary>
    /// The beam as it stands in the scene, the pose Hide_unhide_beam restores.
    /// </summary>
    static GameObject PosedBeam()
    {
        GameObject beam = new GameObject("Beam");
        beam.transform.position = new Vector3(0, 0.5f, -1.664f);
        beam.transform.localScale = new Vector3(0.3f, 0.05f, 3.65f);
        return beam;
    }

    static T Named<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Tagged(string name)
    {
        GameObject go = new GameObject(name);
        // A tag equal to the name lets a script tell the two timer objects apart. The collider is
        // what "trigger Head StartTimer" passes to Head.
        go.tag = name;
        go.AddComponent<Collider>();
        return go;
    }

    static Material Blank(string name)
    {
        return new Material { name = name };
    }

    /// <summary>
    /// Sets a [SerializeField] private field, as the inspector does.
    /// </summary>
    static void Wire(object component, string field, object value)
    {
        // NonPublic with Instance finds private fields declared on the component's own type. It
        // does not find fields declared on a base class, nor public fields.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }
}
