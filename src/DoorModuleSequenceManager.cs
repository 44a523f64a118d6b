/*
 * Runs a door-size experiment of twelve steps, grouped as four conditions of three trials each,
 * and driven by the _settings step counter. Start loads twelve width, height and thickness triples
 * from a CSV file beside the data folder. Each Update applies the current step's triple to the
 * door's scale, and it advances a minutes:seconds timer while isplaying is set. StartTimer and
 * EndTimer, called from the desktop window, stamp the start and end strings. NextSetting then
 * stores a Trial for the current step in its condition's list, advances the step, and on reaching
 * step 13 passes all four lists to CSVReadWrite.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class DoorModuleSequenceManager : MonoBehaviour
{
    // "Mid wall" refers to the flat segment of the wall that drops the depth of the door from any depth to 0.5 metres.
    public GameObject[] midWalls;

    public Text _text;

    /// <summary>
    /// Multiplier on Time.deltaTime; at 1 the timer follows game time.
    /// </summary>
    private float speed = 1;

    /// <summary>
    /// Seconds accumulated while isplaying is true. It is zeroed only in Start, so each StartTimer
    /// resumes from the previous total rather than from zero.
    /// </summary>
    private float timer;
    /// <summary>
    /// Zero-padded two-digit strings refreshed from timer during Update; StartTimer and EndTimer
    /// join them as "mm:ss".
    /// </summary>
    private string seconds = "00";
    private string minutes = "00";
    private float hours;
    /// <summary>
    /// Stamps copied into each Trial by NextSetting. They keep their last values, so a step
    /// recorded without pressing Start and Stop reuses the previous step's times.
    /// </summary>
    private string _startTimer = "00";
    private string _endTimer = "00";
    /// <summary>
    /// Gates the timer increment in Update.
    /// </summary>
    private bool isplaying;

    /// <summary>
    /// Shows the current condition and trial numbers and is rewritten every frame.
    /// </summary>
    public Text _displayText; 

    // This is an integer that is checked to check the overall state of the experiment.
    public int _settings = 1;

    /// <summary>
    /// Update hides _menuPop and shows _ModeSubmitMenu while _settings is 13.
    /// </summary>
    public GameObject _menuPop;
    public GameObject _ModeSubmitMenu;

    /// <summary>
    /// Condition 1–4 and trial 1–3, used only for the display text; both are set by the switch in
    /// Update.
    /// </summary>
    public int ConditionCounter;
    public int TrialCounter;

    public GameObject _doorObject;
    /// <summary>
    /// Invariant-culture strings of the current step's size. Update refreshes them every frame, and
    /// NextSetting reads them when it builds a Trial.
    /// </summary>
    string width;
    string height;
    string thick;

    /// <summary>
    /// Twelve width, height and thickness triples, one for each step. ReadFromCSV replaces their
    /// inspector values when the CSV file exists.
    /// </summary>
    [Header("Button1 Settings")]
    public float HeightBtn_1;
    public float WidthBtn_1;
    public float ThicknessBtn_1;

    [Header("Button2 Settings")]
    public float HeightBtn_2;
    public float WidthBtn_2;
    public float ThicknessBtn_2;

    [Header("Button3 Settings")]
    public float Height_Btn3;
    public float WidthBtn_3;
    public float ThicknessBtn_3;


    [Header("Button4 Settings")]
    public float Height_Btn4;
    public float WidthBtn_4;
    public float ThicknessBtn_4;

    [Header("Button5 Settings")]
    public float Height_Btn5;
    public float WidthBtn_5;
    public float ThicknessBtn_5;


    [Header("Button6 Settings")]
    public float Height_Btn6;
    public float WidthBtn_6;
    public float ThicknessBtn_6;

    /// <summary>
    /// These headers repeat the labels used for the first six triples, but the fields below hold
    /// steps 7–12.
    /// </summary>
    [Header("Button1 Settings")]
    public float HeightBtn_7;
    public float WidthBtn_7;
    public float ThicknessBtn_7;

    [Header("Button2 Settings")]
    public float HeightBtn_8;
    public float WidthBtn_8;
    public float ThicknessBtn_8;

    [Header("Button3 Settings")]
    public float HeightBtn9;
    public float WidthBtn_9;
    public float ThicknessBtn_9;


    [Header("Button4 Settings")]
    public float HeightBtn_10;
    public float WidthBtn_10;
    public float ThicknessBtn_10;

    [Header("Button5 Settings")]
    public float HeightBtn_11;
    public float WidthBtn_11;
    public float ThicknessBtn_11;


    [Header("Button6 Settings")]
    public float HeightBtn_12;
    public float WidthBtn_12;
    public float ThicknessBtn_12;



    /// <summary>
    /// One list per condition: list1 takes steps 1–3, list2 steps 4–6, list3 steps 7–9 and list4
    /// steps 10–12. Each list gains one Trial per NextSetting call made at those steps.
    /// </summary>
    List<Trial> list1 = new List<Trial>();
    List<Trial> list2 = new List<Trial>();
    List<Trial> list3 = new List<Trial>();
    List<Trial> list4 = new List<Trial>();


    /// <summary>
    /// The timer is zeroed and the size table loaded before the first Update applies step 1.
    /// </summary>
    void Start()
    {
        timer = 0;
        ReadFromCSV();
    }    
    /// <summary>
    /// Sets the running flag and records the current mm:ss reading as the start. The log line runs
    /// before the assignment, so it prints the previous start stamp.
    /// </summary>
    public void StartTimer()
    {
        Debug.Log("timerStart: " + _startTimer);
        isplaying = true;
        _startTimer = (minutes + ":" + seconds);


    }    
    /// <summary>
    /// Stamps the current reading as the end and stops the timer; timer keeps its accumulated
    /// value.
    /// </summary>
    public void EndTimer()
    {
         _endTimer = (minutes + ":" + seconds);
        Debug.Log("timerend: " + _endTimer);
        isplaying = false;

    }

    /// <summary>
    /// Reads DoorModuleSequenceCSV.csv from a CSVFolder in the parent of the data folder and fills
    /// the twelve size triples. The folder is created if it is absent. A missing file logs a
    /// warning and leaves the inspector values in place.
    /// </summary>
    private void ReadFromCSV()
    {
        if (!Directory.Exists(Application.dataPath + "/../CSVFolder"))
        {
            Directory.CreateDirectory(Application.dataPath + "/../CSVFolder");
        }
        if (!File.Exists(Application.dataPath + "/../CSVFolder/" + "DoorModuleSequenceCSV" + ".csv"))
        {
            Debug.LogWarning("NO CSV FOUND.");
            return;
        }


        // Splitting on both commas and newlines flattens the file into one token array and keeps
        // empty tokens, so a value's position alone decides which field it fills.
        var tokens = File.ReadAllText(Application.dataPath + "/../CSVFolder/" + "DoorModuleSequenceCSV" + ".csv").Split(new string[] { ",", "\n" }, StringSplitOptions.None);

        // Logs every token with its index, which shows where each value lands in the assignments
        // below.
        for (int i = 0; i < tokens.Length; i++)
        {
            Debug.Log(tokens[i] +":" + i); 

        }


        // Tokens 0–2 are not read. From index 3, each group of three is width, height and
        // thickness for one step, so step n reads tokens 3n, 3n+1 and 3n+2; step 12 reads 36, 37
        // and 38. Invariant culture expects a decimal point. Fewer than 39 tokens, or a
        // non-numeric token, throws here and leaves the remaining fields unchanged.
        WidthBtn_1 = float.Parse(tokens[3], CultureInfo.InvariantCulture);
        HeightBtn_1 = float.Parse(tokens[4], CultureInfo.InvariantCulture);
        ThicknessBtn_1 = float.Parse(tokens[5], CultureInfo.InvariantCulture);

        WidthBtn_2 = float.Parse(tokens[6], CultureInfo.InvariantCulture);
        HeightBtn_2 = float.Parse(tokens[7], CultureInfo.InvariantCulture);
        ThicknessBtn_2 = float.Parse(tokens[8], CultureInfo.InvariantCulture);


        WidthBtn_3 = float.Parse(tokens[9], CultureInfo.InvariantCulture);
        Height_Btn3 = float.Parse(tokens[10], CultureInfo.InvariantCulture);
        ThicknessBtn_3 = float.Parse(tokens[11], CultureInfo.InvariantCulture);


        WidthBtn_4 = float.Parse(tokens[12], CultureInfo.InvariantCulture);
        Height_Btn4 = float.Parse(tokens[13], CultureInfo.InvariantCulture);
        ThicknessBtn_4 = float.Parse(tokens[14], CultureInfo.InvariantCulture);

        WidthBtn_5 = float.Parse(tokens[15], CultureInfo.InvariantCulture);
        Height_Btn5 = float.Parse(tokens[16], CultureInfo.InvariantCulture);
        ThicknessBtn_5 = float.Parse(tokens[17], CultureInfo.InvariantCulture);


        WidthBtn_6 = float.Parse(tokens[18], CultureInfo.InvariantCulture);
        Height_Btn6 = float.Parse(tokens[19], CultureInfo.InvariantCulture);
        ThicknessBtn_6 = float.Parse(tokens[20], CultureInfo.InvariantCulture);


        WidthBtn_7 = float.Parse(tokens[21], CultureInfo.InvariantCulture);
        HeightBtn_7 = float.Parse(tokens[22], CultureInfo.InvariantCulture);
        ThicknessBtn_7 = float.Parse(tokens[23], CultureInfo.InvariantCulture);

        WidthBtn_8 = float.Parse(tokens[24], CultureInfo.InvariantCulture);
        HeightBtn_8 = float.Parse(tokens[25], CultureInfo.InvariantCulture);
        ThicknessBtn_8 = float.Parse(tokens[26], CultureInfo.InvariantCulture);


        WidthBtn_9 = float.Parse(tokens[27], CultureInfo.InvariantCulture);
        HeightBtn9 = float.Parse(tokens[28], CultureInfo.InvariantCulture);
        ThicknessBtn_9 = float.Parse(tokens[29], CultureInfo.InvariantCulture);


        WidthBtn_10 = float.Parse(tokens[30], CultureInfo.InvariantCulture);
        HeightBtn_10 = float.Parse(tokens[31], CultureInfo.InvariantCulture);
        ThicknessBtn_10 = float.Parse(tokens[32], CultureInfo.InvariantCulture);

        WidthBtn_11 = float.Parse(tokens[33], CultureInfo.InvariantCulture);
        HeightBtn_11 = float.Parse(tokens[34], CultureInfo.InvariantCulture);
        ThicknessBtn_11 = float.Parse(tokens[35], CultureInfo.InvariantCulture);


        WidthBtn_12 = float.Parse(tokens[36], CultureInfo.InvariantCulture);
        HeightBtn_12 = float.Parse(tokens[37], CultureInfo.InvariantCulture);
        ThicknessBtn_12 = float.Parse(tokens[38], CultureInfo.InvariantCulture);

 


    }  
    
    void Update()
    {

        if(isplaying == true)
        {
            timer += Time.deltaTime * speed;
            // Example: with timer at 125.4 seconds, minutes is floor(125.4 / 60) = "02" and
            // seconds is floor(125.4 % 60) = "05". The % 3600 drops whole hours, so the minutes
            // wrap back to "00" after an hour.
            minutes = Math.Floor((timer % 3600) / 60).ToString("00");
            seconds = Math.Floor(timer % 60).ToString("00");
        }

        // This runs every frame whatever the step is, so _displayText must be assigned.
        _displayText.text = "ConditionCounter: " + ConditionCounter.ToString() + ", TrialCounter: " + TrialCounter.ToString();

        // Steps above 14 log "Break!" every frame; step 14, and any value below 1, falls to the
        // empty default.
        if (_settings <= 14)
        {

            // The switch is evaluated every frame, so the current step's scale and size strings
            // are re-applied continuously rather than once on entry.
            switch (_settings)

            {



                // Steps 1, 4, 7 and 10 open a new condition and reset TrialCounter to 1. The other
                // steps change only TrialCounter, so ConditionCounter carries over from the step
                // before.
                case 1:
                    ConditionCounter = 1;
                    TrialCounter = 1;

                        // The triple maps to localScale as x = width, y = height and z =
                        // thickness.
                        _doorObject.transform.localScale = new Vector3(WidthBtn_1, HeightBtn_1, ThicknessBtn_1);
                        width = WidthBtn_1.ToString(CultureInfo.InvariantCulture);
                        height = HeightBtn_1.ToString(CultureInfo.InvariantCulture);
                        thick = ThicknessBtn_1.ToString(CultureInfo.InvariantCulture);

                        break;              



                case 2:
                    TrialCounter = 2;

                        _doorObject.transform.localScale = new Vector3(WidthBtn_2, HeightBtn_2, ThicknessBtn_2);
                        width = WidthBtn_2.ToString(CultureInfo.InvariantCulture);
                        height = HeightBtn_2.ToString(CultureInfo.InvariantCulture);
                        thick = ThicknessBtn_2.ToString(CultureInfo.InvariantCulture);
                        break;



                case 3:
                    TrialCounter = 3;

                      _doorObject.transform.localScale = new Vector3(WidthBtn_3, Height_Btn3, ThicknessBtn_3);
                    width = WidthBtn_3.ToString(CultureInfo.InvariantCulture);
                    height = Height_Btn3.ToString(CultureInfo.InvariantCulture);
                    thick = ThicknessBtn_3.ToString(CultureInfo.InvariantCulture);

                    break;


                case 4:
                    ConditionCounter = 2;
                    TrialCounter=1;

                      _doorObject.transform.localScale = new Vector3(WidthBtn_4, Height_Btn4, ThicknessBtn_4);
                    width = WidthBtn_4.ToString(CultureInfo.InvariantCulture);
                    height = Height_Btn4.ToString(CultureInfo.InvariantCulture);
                    thick = ThicknessBtn_4.ToString(CultureInfo.InvariantCulture);

                    break;

                case 5:
                    TrialCounter = 2;

                      _doorObject.transform.localScale = new Vector3(WidthBtn_5, Height_Btn5, ThicknessBtn_5);
                    width = WidthBtn_5.ToString(CultureInfo.InvariantCulture);
                    height = Height_Btn5.ToString(CultureInfo.InvariantCulture);
                    thick = ThicknessBtn_5.ToString(CultureInfo.InvariantCulture);
                    break;

                case 6:
                    TrialCounter = 3;

                      _doorObject.transform.localScale = new Vector3(WidthBtn_6, Height_Btn6, ThicknessBtn_6);
                    width = WidthBtn_6.ToString(CultureInfo.InvariantCulture);
                    height = Height_Btn6.ToString(CultureInfo.InvariantCulture);
                    thick = ThicknessBtn_6.ToString(CultureInfo.InvariantCulture);
                    break;
                case 7:
                    ConditionCounter = 3;
                    TrialCounter = 1;

                        _doorObject.transform.localScale = new Vector3(WidthBtn_7, HeightBtn_7, ThicknessBtn_7);
                        width = WidthBtn_7.ToString(CultureInfo.InvariantCulture);
                        height = HeightBtn_7.ToString(CultureInfo.InvariantCulture);
                        thick = ThicknessBtn_7.ToString(CultureInfo.InvariantCulture);

                        break;
                        


                case 8:
                    TrialCounter = 2;

                        _doorObject.transform.localScale = new Vector3(WidthBtn_8, HeightBtn_8, ThicknessBtn_8);
                        width = WidthBtn_8.ToString(CultureInfo.InvariantCulture);
                        height = HeightBtn_8.ToString(CultureInfo.InvariantCulture);
                        thick = ThicknessBtn_8.ToString(CultureInfo.InvariantCulture);
                        break;

                case 9:
                    TrialCounter = 3;

                      _doorObject.transform.localScale = new Vector3(WidthBtn_9, HeightBtn9, ThicknessBtn_9);
                    width = WidthBtn_9.ToString(CultureInfo.InvariantCulture);
                    height = HeightBtn9.ToString(CultureInfo.InvariantCulture);
                    thick = ThicknessBtn_9.ToString(CultureInfo.InvariantCulture);

                    break;
                case 10:
                    ConditionCounter = 4;
                    TrialCounter = 1;

                      _doorObject.transform.localScale = new Vector3(WidthBtn_10, HeightBtn_10, ThicknessBtn_10);
                    width = WidthBtn_10.ToString(CultureInfo.InvariantCulture);
                    height = HeightBtn_10.ToString(CultureInfo.InvariantCulture);
                    thick = ThicknessBtn_10.ToString(CultureInfo.InvariantCulture);

                    break;

                case 11:
                    TrialCounter = 2;

                      _doorObject.transform.localScale = new Vector3(WidthBtn_11, HeightBtn_11, ThicknessBtn_11);
                    width = WidthBtn_11.ToString(CultureInfo.InvariantCulture);
                    height = HeightBtn_11.ToString(CultureInfo.InvariantCulture);
                    thick = ThicknessBtn_11.ToString(CultureInfo.InvariantCulture);
                    break;

                case 12:
                    TrialCounter = 3;

                      _doorObject.transform.localScale = new Vector3(WidthBtn_12, HeightBtn_12, ThicknessBtn_12);
                    width = WidthBtn_12.ToString(CultureInfo.InvariantCulture);
                    height = HeightBtn_12.ToString(CultureInfo.InvariantCulture);
                    thick = ThicknessBtn_12.ToString(CultureInfo.InvariantCulture);
                    break;

                case 13:
                    // Step 13 is reached when NextSetting advances past step 12 and calls
                    // SendData; the menus are swapped on every frame that the step stays at 13.
                    _menuPop.SetActive(false);
                    _ModeSubmitMenu.SetActive(true);
                    break;



                default:
                    
                    break;
            }           
        }
        else
        {
            Debug.Log("Break!");     
        }
    }

    /// <summary>
    /// Changes the x scale of every mid wall by the gap between its current x scale and width, so
    /// that it ends at width.
    /// </summary>
    public void WallWidthChange(float width)
    {
        foreach (GameObject wall in midWalls)
        {
            // Example: with an x scale of 3 and a width of 0.5, the difference is 2.5 and the new
            // x is 0.5. A negative difference grows the wall instead.
            float difference = wall.transform.localScale.x - width;
            if (difference < 1)
            {
                wall.transform.localScale = wall.transform.localScale - new Vector3(difference, 0, 0);
            }
            else
            {
                wall.transform.localScale = wall.transform.localScale - new Vector3(difference, 0, 0);
            }
        }
    }


    /// <summary>
    /// Records the current step as a Trial in its condition's list, then advances _settings by one.
    /// Example: at step 5 the trial goes into list2 and _settings becomes 6, so the next Update
    /// applies step 6's size. The Trial takes the stamps and size strings as they stand, so
    /// StartTimer and EndTimer are called for a step before this runs.
    /// </summary>
    public void NextSetting()
    {
        if ( _settings == 1 || _settings == 2 || _settings == 3)
        {
            list1.Add(new Trial(_startTimer, _endTimer, width.ToString(), height.ToString(), thick.ToString()));

        }
        if (_settings == 4 || _settings == 5 || _settings == 6)
        {
            list2.Add(new Trial(_startTimer, _endTimer, width.ToString(), height.ToString(), thick.ToString()));


        }
        if (_settings == 7 || _settings == 8 || _settings == 9)
        {
            list3.Add(new Trial(_startTimer, _endTimer, width.ToString(), height.ToString(), thick.ToString()));


        }
        if (_settings == 10 || _settings == 11 || _settings == 12)
        {
            list4.Add(new Trial(_startTimer, _endTimer, width.ToString(), height.ToString(), thick.ToString()));


        }

        _settings++;

        // SendData runs only on the call that moves the step from 12 to 13. Later calls move past
        // 13 without adding trials or sending again.
        if(_settings == 13)
        {
            SendData();
        }
    }

    /// <summary>
    /// Hands each condition's list to CSVReadWrite under the same file name, in condition order
    /// from 1 to 4.
    /// </summary>
    public void SendData()
    {


        CSVReadWrite.WriteToDoorModuleCSV("DoorModuleCSVResults", list1);
        CSVReadWrite.WriteToDoorModuleCSV("DoorModuleCSVResults", list2);
        CSVReadWrite.WriteToDoorModuleCSV("DoorModuleCSVResults", list3);
        CSVReadWrite.WriteToDoorModuleCSV("DoorModuleCSVResults", list4);

    }






}
