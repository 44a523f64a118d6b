/*
 * Runs a twelve-step balance beam session: each step applies one set of beam height and scale
 * values to _balanceBeam, and the operator records start and end times for that step. Start reads
 * the per-step values from a CSV file, StartTimer and EndTimer snapshot the running clock, and
 * NextSetting stores the snapshot pair as a Trial and advances _settings. Update advances the
 * clock, shows the condition and trial counters, and reapplies the current step's beam values
 * every frame through the switch on _settings. After step 12 the results go to CSVReadWrite in
 * four groups of three steps, and Update swaps the menu for the submit menu, whose Submit loads
 * the next scene.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SequenceManager : MonoBehaviour
{
    public Text _text;
    /// <summary>
    /// Seconds counted while isplaying is true; StartTimer does not reset it, so it keeps counting
    /// across trials.
    /// </summary>
    float timer;
    string seconds = "00";
    string minutes = "00";
    float speed = 1f;

    float hours;
    bool isplaying = false;


    /// <summary>
    /// Clock snapshots taken by StartTimer and EndTimer and copied into the next Trial by
    /// NextSetting; they keep their last values until those methods run again.
    /// </summary>
    string _startTimer = "00";
    string _endTimer = "";

    /// <summary>
    /// Current step, 1 to 12, with 13 meaning every step is done; it only grows, and only through
    /// NextSetting.
    /// </summary>
    public int _settings = 1;

    public string sceneName;
    public Text _displayText;
    public int ConditionCounter;
    public int TrialCounter;

    /// <summary>
    /// Trials grouped by condition: list1 holds steps 1–3, list2 steps 4–6, list3 steps 7–9 and
    /// list4 steps 10–12.
    /// </summary>
    List<Trial> list1 = new List<Trial>();
    List<Trial> list2 = new List<Trial>();
    List<Trial> list3 = new List<Trial>();
    List<Trial> list4 = new List<Trial>();

    /// <summary>
    /// _menuPop is shown by the trigger and hidden at step 13, when _ModeSubmitMenu is shown
    /// instead.
    /// </summary>
    public GameObject _menuPop;
    public GameObject _ModeSubmitMenu;

    public GameObject _initialPos;
    public GameObject _balanceBeam;


    [Header("Button1 Settings")]
    public float HeightBtn_1;
    public float WidthBtn_1;
    public float LengthBtn_1;
    public float ThicknessBtn_1;

    [Header("Button2 Settings")]
    public float HeightBtn_2;
    public float WidthBtn_2;
    public float LengthBtn_2;
    public float ThicknessBtn_2;

    [Header("Button3 Settings")]
    public float Height_Btn3;
    public float WidthBtn_3;
    public float LengthBtn_3;
    public float ThicknessBtn_3;

    [Header("Button4 Settings")]
    public float Height_Btn4;
    public float WidthBtn_4;
    public float LengthBtn_4;
    public float ThicknessBtn_4;

    [Header("Button5 Settings")]
    public float Height_Btn5;
    public float WidthBtn_5;
    public float LengthBtn_5;
    public float ThicknessBtn_5;

    [Header("Button6 Settings")]
    public float Height_Btn6;
    public float WidthBtn_6;
    public float LengthBtn_6;
    public float ThicknessBtn_6;
    [Header("Button1 Settings")]
    public float HeightBtn_7;
    public float WidthBtn_7;
    public float LengthBtn_7;
    public float ThicknessBtn_7;

    [Header("Button2 Settings")]
    public float HeightBtn_8;
    public float WidthBtn_8;
    public float LengthBtn_8;
    public float ThicknessBtn_8;

    [Header("Button3 Settings")]
    public float HeightBtn9;
    public float WidthBtn_9;
    public float LengthBtn_9;
    public float ThicknessBtn_9;

    [Header("Button4 Settings")]
    public float HeightBtn_10;
    public float WidthBtn_10;
    public float LengthBtn_10;
    public float ThicknessBtn_10;

    [Header("Button5 Settings")]
    public float HeightBtn_11;
    public float WidthBtn_11;
    public float LengthBtn_11;
    public float ThicknessBtn_11;

    [Header("Button6 Settings")]
    public float HeightBtn_12;
    public float WidthBtn_12;
    public float LengthBtn_12;
    public float ThicknessBtn_12;

    /// <summary>
    /// Loads the step values once; if the CSV is missing, the values set in the inspector stay in
    /// use.
    /// </summary>
    void Start()
    {

        timer = 0f;
        ReadCSV();
    }

    /// <summary>
    /// The log runs before the snapshot, so it prints the previous start time. The snapshot uses
    /// minutes and seconds as last formatted by Update, not timer itself.
    /// </summary>
    public void StartTimer()
    {

        Debug.Log("timerStart: " + _startTimer);
        isplaying = true;
        _startTimer = minutes + ":" + seconds;

    }

    /// <summary>
    /// Snapshots the clock and then stops it; the next StartTimer resumes counting from the same
    /// value.
    /// </summary>
    public void EndTimer()
    {
        _endTimer = minutes + ":" + seconds;
        Debug.Log("timerend: " + _endTimer);
        isplaying = false;
    }
    /// <summary>
    /// Looks for ReadSequenceCSV.csv in a CSVFolder in the parent of Application.dataPath, creating
    /// the folder when it is absent so the file can be placed there.
    /// </summary>
    private void ReadCSV()
    {

        if (!Directory.Exists(Application.dataPath + "/../CSVFolder"))
            Directory.CreateDirectory((Application.dataPath + "/../CSVFolder"));
        if (!File.Exists(Application.dataPath + "/../CSVFolder" + "/" + "ReadSequenceCSV" + ".csv"))
        {
            Debug.LogWarning("NO CSV FOUND.");
            return;
        }

        // Splitting on both commas and newlines joins all rows into one flat token list, so row
        // boundaries play no part in the indices below; each token is logged.
        string[] tokens = File.ReadAllText(Application.dataPath + "/../CSVFolder" + "/" + "ReadSequenceCSV" + ".csv").Split(new string[] { ",", "\n" }, StringSplitOptions.None);
        for (int i = 0; i < tokens.Length; i++)
        {
            Debug.Log(tokens[i]);

        }

        // Tokens 0–3 are not read; step n takes the four tokens starting at index 4n, in the order
        // height, width, length, thickness. Example: step 3 reads tokens 12, 13, 14 and 15. A file
        // with fewer than 52 tokens throws at the first missing index and a non-numeric token
        // throws a FormatException, leaving earlier fields with the values already parsed.
        HeightBtn_1 = float.Parse(tokens[4], CultureInfo.InvariantCulture);
        WidthBtn_1 = float.Parse(tokens[5], CultureInfo.InvariantCulture);
        LengthBtn_1 = float.Parse(tokens[6], CultureInfo.InvariantCulture);
        ThicknessBtn_1 = float.Parse(tokens[7], CultureInfo.InvariantCulture);

        HeightBtn_2 = float.Parse(tokens[8], CultureInfo.InvariantCulture);
        WidthBtn_2 = float.Parse(tokens[9], CultureInfo.InvariantCulture);
        LengthBtn_2 = float.Parse(tokens[10], CultureInfo.InvariantCulture);
        ThicknessBtn_2 = float.Parse(tokens[11], CultureInfo.InvariantCulture);

        Height_Btn3 = float.Parse(tokens[12], CultureInfo.InvariantCulture);
        WidthBtn_3 = float.Parse(tokens[13], CultureInfo.InvariantCulture);
        LengthBtn_3 = float.Parse(tokens[14], CultureInfo.InvariantCulture);
        ThicknessBtn_3 = float.Parse(tokens[15], CultureInfo.InvariantCulture);

        Height_Btn4 = float.Parse(tokens[16], CultureInfo.InvariantCulture);
        WidthBtn_4 = float.Parse(tokens[17], CultureInfo.InvariantCulture);
        LengthBtn_4 = float.Parse(tokens[18], CultureInfo.InvariantCulture);
        ThicknessBtn_4 = float.Parse(tokens[19], CultureInfo.InvariantCulture);

        Height_Btn5 = float.Parse(tokens[20], CultureInfo.InvariantCulture);
        WidthBtn_5 = float.Parse(tokens[21], CultureInfo.InvariantCulture);
        LengthBtn_5 = float.Parse(tokens[22], CultureInfo.InvariantCulture);
        ThicknessBtn_5 = float.Parse(tokens[23], CultureInfo.InvariantCulture);

        Height_Btn6 = float.Parse(tokens[24], CultureInfo.InvariantCulture);
        WidthBtn_6 = float.Parse(tokens[25], CultureInfo.InvariantCulture);
        LengthBtn_6 = float.Parse(tokens[26], CultureInfo.InvariantCulture);
        ThicknessBtn_6 = float.Parse(tokens[27], CultureInfo.InvariantCulture);

        HeightBtn_7 = float.Parse(tokens[28], CultureInfo.InvariantCulture);
        WidthBtn_7 = float.Parse(tokens[29], CultureInfo.InvariantCulture);
        LengthBtn_7 = float.Parse(tokens[30], CultureInfo.InvariantCulture);
        ThicknessBtn_7 = float.Parse(tokens[31], CultureInfo.InvariantCulture);

        HeightBtn_8 = float.Parse(tokens[32], CultureInfo.InvariantCulture);
        WidthBtn_8 = float.Parse(tokens[33], CultureInfo.InvariantCulture);
        LengthBtn_8 = float.Parse(tokens[34], CultureInfo.InvariantCulture);
        ThicknessBtn_8 = float.Parse(tokens[35], CultureInfo.InvariantCulture);

        HeightBtn9 = float.Parse(tokens[36], CultureInfo.InvariantCulture);
        WidthBtn_9 = float.Parse(tokens[37], CultureInfo.InvariantCulture);
        LengthBtn_9 = float.Parse(tokens[38], CultureInfo.InvariantCulture);
        ThicknessBtn_9 = float.Parse(tokens[39], CultureInfo.InvariantCulture);

        HeightBtn_10 = float.Parse(tokens[40], CultureInfo.InvariantCulture);
        WidthBtn_10 = float.Parse(tokens[41], CultureInfo.InvariantCulture);
        LengthBtn_10 = float.Parse(tokens[42], CultureInfo.InvariantCulture);
        ThicknessBtn_10 = float.Parse(tokens[43], CultureInfo.InvariantCulture);

        HeightBtn_11 = float.Parse(tokens[44], CultureInfo.InvariantCulture);
        WidthBtn_11 = float.Parse(tokens[45], CultureInfo.InvariantCulture);
        LengthBtn_11 = float.Parse(tokens[46], CultureInfo.InvariantCulture);
        ThicknessBtn_11 = float.Parse(tokens[47], CultureInfo.InvariantCulture);

        HeightBtn_12 = float.Parse(tokens[48], CultureInfo.InvariantCulture);
        WidthBtn_12 = float.Parse(tokens[49], CultureInfo.InvariantCulture);
        LengthBtn_12 = float.Parse(tokens[50], CultureInfo.InvariantCulture);
        ThicknessBtn_12 = float.Parse(tokens[51], CultureInfo.InvariantCulture);




    }

    /// <summary>
    /// Any collider entering this object's trigger shows the menu, with no check on what entered.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        _menuPop.SetActive(true);
    }


    /// <summary>
    /// Stores the current clock snapshots under the group of the step just finished, then advances.
    /// Example: at _settings 5 the Trial goes to list2 and _settings becomes 6. Calls made after 13
    /// add to no list but keep incrementing.
    /// </summary>
    public void NextSetting()
    {
        
        if (_settings == 1 || _settings == 2 || _settings == 3)
        {
            list1.Add(new Trial(_startTimer, _endTimer));

        }


        if (_settings == 4 || _settings == 5 || _settings == 6)
        {
            list2.Add(new Trial(_startTimer, _endTimer));
        }


        if (_settings == 7 || _settings == 8 || _settings == 9)
        {
            list3.Add(new Trial(_startTimer, _endTimer));
        }


        if (_settings == 10 || _settings == 11 || _settings == 12)
        {
            list4.Add(new Trial(_startTimer, _endTimer));
        }

        // Reaching 13 sends the data once only, since _settings never comes back to 13 afterwards.
        _settings = _settings + 1;
        if (_settings == 13)
        {
            SendData();
        }



    }


    /// <summary>
    /// Hands the four groups to CSVReadWrite one after another in order list1 to list4, all under
    /// the name BalanceBeamResults.
    /// </summary>
    public void SendData()
    {
        CSVReadWrite.WriteToCSV("BalanceBeamResults", list1);
        CSVReadWrite.WriteToCSV("BalanceBeamResults", list2);
        CSVReadWrite.WriteToCSV("BalanceBeamResults", list3);
        CSVReadWrite.WriteToCSV("BalanceBeamResults", list4);


    }
    // Update is called once per frame
    public void Update()
    {
        // Advances only between StartTimer and EndTimer; with speed 1 the timer adds plain frame
        // time.
        if (isplaying)
        {
            timer += Time.deltaTime * speed;

            // Minutes wrap every hour and seconds every minute, both zero-padded to two digits.
            // Example: timer 125.7 gives minutes "02" and seconds "05"; timer 3725 also gives "02"
            // and "05", since the hour is dropped.
            minutes = Math.Floor((timer % 3600) / 60).ToString("00");
            seconds = Math.Floor(timer % 60f).ToString("00");

        }
        // The counters shown here are those the switch below set on the previous frame, so the
        // text trails a step change by one frame.
        _displayText.text = "ConditionCouner: " + ConditionCounter.ToString() + ", TrialCounter: " + TrialCounter.ToString();


        // Fills a zero thickness for steps 1–4 from this object's own Y scale and a zero length
        // for steps 1–4 with 5; steps 5–12 get no fallback, so a zero there is applied to the beam
        // as it stands.
        if (ThicknessBtn_1 == 0)
        {
            ThicknessBtn_1 = transform.localScale.y;
        }
        if (ThicknessBtn_2 == 0)
        {
            ThicknessBtn_2 = transform.localScale.y;
        }
        if (ThicknessBtn_3 == 0)
        {
            ThicknessBtn_3 = transform.localScale.y;
        }
        if (ThicknessBtn_4 == 0)
        {
            ThicknessBtn_4 = transform.localScale.y;
        }
        

        if (LengthBtn_1 == 0)
        {
            LengthBtn_1 = 5f;
        }
        if (LengthBtn_2 == 0)
        {
            LengthBtn_2 = 5f;
        }
        if (LengthBtn_3 == 0)
        {
            LengthBtn_3 = 5f;
        }
        if (LengthBtn_4 == 0)
        {
            LengthBtn_4 = 5f;
        }
        // Runs every frame, so the beam is reset to the current step's values each frame and any
        // other change to its height or scale is overwritten.
        if (_settings <= 13)
        {
            switch (this._settings)
            {
                // Steps 1, 4, 7 and 10 open a condition, setting ConditionCounter to 1–4 and
                // TrialCounter back to 1; the other steps set only TrialCounter, so the condition
                // carries over. Every step keeps the beam's world X and Z and sets Y to the step
                // height.
                case 1:
                    ConditionCounter = 1;
                    TrialCounter = 1;
                    _balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, HeightBtn_1, _balanceBeam.transform.position.z);
                    _balanceBeam.transform.localScale = new Vector3(WidthBtn_1, ThicknessBtn_1, LengthBtn_1);
                    break;

                case 2:

                    TrialCounter = 2;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, HeightBtn_2, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_2, ThicknessBtn_2, LengthBtn_2);
                    break;

                case 3:
                    TrialCounter = 3;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, Height_Btn3, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_3, ThicknessBtn_3, LengthBtn_3);
                    break;

                case 4:
                    ConditionCounter = 2;
                    TrialCounter = 1;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, Height_Btn4, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_4, ThicknessBtn_4, LengthBtn_4);
                    break;

                case 5:
                    
                    TrialCounter = 2;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, Height_Btn5, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_5, ThicknessBtn_5, LengthBtn_5);
                    break;

                case 6:
                    
                    TrialCounter = 3;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, Height_Btn6, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_6, ThicknessBtn_6, LengthBtn_6);
                    break;
                case 7:
                    ConditionCounter = 3;
                    TrialCounter = 1;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, HeightBtn_7, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_7, ThicknessBtn_7, LengthBtn_7);
                    break;

                case 8:
                    
                    TrialCounter = 2;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, HeightBtn_8, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_8, ThicknessBtn_8, LengthBtn_8);
                    break;

                case 9:
                    TrialCounter = 3;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, HeightBtn9, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_9, ThicknessBtn_9, LengthBtn_9);
                    break;

                case 10:
                    ConditionCounter = 4;
                    TrialCounter = 1;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, HeightBtn_10, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_10, ThicknessBtn_10, LengthBtn_10);
                    break;

                case 11:
                    
                    TrialCounter = 2;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, HeightBtn_11, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_11, ThicknessBtn_11, LengthBtn_11);
                    break;

                case 12:
                    TrialCounter = 3;
                    this._balanceBeam.transform.position = new Vector3(_balanceBeam.transform.position.x, HeightBtn_12, _balanceBeam.transform.position.z);
                    this._balanceBeam.transform.localScale = new Vector3(WidthBtn_12, ThicknessBtn_12, LengthBtn_12);
                    break;

                // After the last step, hides the step menu and shows the submit menu, repeating
                // every frame while _settings stays at 13.
                case 13:
                    _menuPop.SetActive(false);
                    _ModeSubmitMenu.SetActive(true);
                    break;

                default:
                    break;
            }
        }
        else
        {

            // Reached only once NextSetting has been called past 13, and then logs every frame.
            Debug.Log("Break!");
        }

    }

    /// <summary>
    /// Replaces the current scene with sceneName, which must name a scene included in the build
    /// settings.
    /// </summary>
    public void Submit()
    {
        SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
    }
}
