/*
 * Runs an obstacle course in five steps driven by repeated NextSetting calls. It spawns courses of
 * 2, 4, 6 and 8 pylons, times each against one running clock, and stores each course's start and
 * end readings as a Trial in that course's list. The clock carries on from course to course
 * because timer is never reset. SendData then appends the four lists to the obstacle CSV through
 * CSVReadWrite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObstacleSequenceMaster : MonoBehaviour
{
    public GameObject _submission;
    /// <summary>
    /// Clock reading when the current course began, as minutes:seconds. The first StartTimer logs
    /// this initial value before overwriting it.
    /// </summary>
    private string _startTimer = "00";
    public GameObject[] dummy;
    public int count;
    public GameObject _pylon;
    private Vector3[] _positions;
    private string _endTimer = "";
    public GameObject _startpoint;
    /// <summary>
    /// Pylons spawned for the current course, kept so NextSetting can destroy them before spawning
    /// the next course.
    /// </summary>
    public List<GameObject> _arr;
    private float timer;
    private float speed = 1f;
    private int seconds;
    private int minutes;
    private bool isplaying;

    public Text _CurrentConditiontext;

    public int _pylonCount;

    /// <summary>
    /// One list per course, in order 2, 4, 6 and 8 pylons. Each gets one Trial per completed run
    /// and is never cleared here, so repeated runs accumulate.
    /// </summary>
    private List<Trial> list1 = new List<Trial>();
    private List<Trial> list2 = new List<Trial>();
    private List<Trial> list3 = new List<Trial>();
    private List<Trial> list4 = new List<Trial>();

    private string[] data;



    private void Update()
    {
        
        if (isplaying)
        {
            // Counts only while isplaying, and speed 1 keeps it in real seconds. Example: timer
            // 125.7 gives minutes 2 and seconds 5, later read as "2:5" with no zero padding.
            timer += Time.deltaTime * speed;

            minutes = Mathf.FloorToInt(timer / 60);
            seconds = Mathf.FloorToInt(timer % 60);

            
        }
        _CurrentConditiontext.text = "No. of Pylons: " + _pylonCount.ToString();
    }

    private void Start()
    {
        timer = 0;
        
        ReadFromCSV();
    }

    

    

    public void StartTimer()
    {
        Debug.Log("timerStart: "+_startTimer);
        isplaying = true;
        // minutes and seconds still hold the last Update's values, so this is the elapsed clock so
        // far: "0:0" for the first course, and about the previous end time for later ones.
        _startTimer = minutes.ToString() + ":" + seconds.ToString();




    }

    public void EndTimer()
    {
        _endTimer = minutes.ToString() + ":" + seconds.ToString();
        Debug.Log("timerend: " + _endTimer);
        isplaying = false;
    }


    /// <summary>
    /// Step counter for NextSetting. It is 0 before the first course.
    /// </summary>
    public int setting;
    /// <summary>
    /// Each call advances one step. Step 1 spawns the first course. Steps 2 to 4 close the running
    /// course into its list, clear its pylons and spawn the next larger course. Step 5 closes the
    /// last course, shows _submission and resets setting to 0, so the next call starts again at
    /// step 1.
    /// </summary>
    public void NextSetting()
    {
        setting+=1;
        if (setting == 1)
        {
            PylonPatternOne( 2);
        }
        if (setting == 2)
        {
            EndTimer();
            list1.Add(new Trial(_startTimer, _endTimer));
            // The finished course's pylons are destroyed and _arr is emptied for the next one.
            foreach (GameObject pylon in _arr)
            {
                Destroy(pylon);
            }
            _arr.Clear();
            PylonPatternSecond(4);
        }
        if (setting == 3)
        {
            EndTimer();
            list2.Add(new Trial(_startTimer, _endTimer));
            foreach (GameObject pylon in _arr)
            {
                Destroy(pylon);
            }
            _arr.Clear();
            PylonPatternThird(6);
        }

        if (setting == 4)
        {
            EndTimer();
            list3.Add(new Trial(_startTimer, _endTimer));
            foreach (GameObject pylon in _arr)
            {
                Destroy(pylon);
            }
            _arr.Clear();
            PylonPatternFourth(8);
        }

        if (setting == 5)
        {
            EndTimer();
            list4.Add(new Trial(_startTimer,_endTimer));
            foreach (GameObject pylon in _arr)
            {
                Destroy(pylon);
            }
            _arr.Clear();
          _submission.SetActive(true);
          setting = 0;
        }
    }

    public void SendData()
    {
        // Each call appends a separate "Condition N" block to WriteObstacleData.csv, numbered
        // after the blocks already in the file; an empty list only logs a warning. Width, height
        // and thickness are unset on these trials, so those columns stay empty.
        CSVReadWrite.WriteObstacleModuleCSV("WriteObstacleData", list1);
        CSVReadWrite.WriteObstacleModuleCSV("WriteObstacleData", list2);
        CSVReadWrite.WriteObstacleModuleCSV("WriteObstacleData", list3);
        CSVReadWrite.WriteObstacleModuleCSV("WriteObstacleData", list4);
    }


    


    public void PylonPatternOne(int _pylonsCountforPattern)
    {
        StartTimer();
        //this line will be used to count no of pylons
       _pylonCount = _pylonsCountforPattern;
        // Each pass rebuilds the same two positions, so the result equals a single pass. dummy
        // needs at least two entries because the array is sized from it.
        for (int i = 0; i <= _pylonsCountforPattern; i++)
        {
            
            _positions = new Vector3[dummy.Length];
            _positions[0]=(new Vector3(-0.35f,0f,-2.39f));
            _positions[1]=(new Vector3(-0.272f,0f,-0.48f));

        }

        // Pylons spawn at fixed world positions with the prefab's own rotation.
        _arr.Add(Instantiate(_pylon, _positions[0],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[1],_pylon.transform.rotation));

    }

    public void PylonPatternSecond(int _pylonsCountforPattern)
    {
        StartTimer();
        var e = 5;
        // Positions are written only when i and j are both 1 or 3, four times with the same
        // values. dummy needs at least four entries.
        for (int i = 1; i <= e; i++)
        {
            _pylonCount=_pylonsCountforPattern;
            if (i == 1 || i == 3)
            {
                for (int j = 1; j <= e; j++)
                {
                    if (j == 1 || j == 3)
                    {
                        
                        _positions = new Vector3[dummy.Length];
                        _positions[0]=(new Vector3(-1.33f,0f,-2.14f));
                        _positions[1]=(new Vector3(-0.22f,0f,-2.207f));
                        _positions[2]=(new Vector3(-0.26f,0f,-0.57f));
                        _positions[3]=(new Vector3(-1.42f,0f,-0.63f));
                        

                    }
                }
            }
        }

         _arr.Add(Instantiate(_pylon, _positions[0],_pylon.transform.rotation));
         _arr.Add(Instantiate(_pylon, _positions[1],_pylon.transform.rotation));

         _arr.Add(Instantiate(_pylon, _positions[2],_pylon.transform.rotation));

         _arr.Add(Instantiate(_pylon, _positions[3],_pylon.transform.rotation));
         
         

    }

    private void PylonPatternThird(int _pylonsCountforPattern)
    {
        StartTimer();
        // Allocated once, then filled by two loops. The first runs for i of 4 and 5, where i > 0
        // always holds. The second runs once, for i of 0. dummy needs at least six entries.
        _positions = new Vector3[dummy.Length];
        _pylonCount=_pylonsCountforPattern;
        var e = 5;
        for (int i = 4; i <= e; i++)
        {
            _positions[0] = new Vector3(-1.36f, 0f, -2.82f);
            _positions[1] = new Vector3(0.52f, 0f, -2.8f);
            if (i > 0)
            {
                _positions[2] = new Vector3(-0.44f, 0f, -0.27f);
                _positions[3] = new Vector3(-1.32f, 0f, -1.08f);
            }
        }

        for (int i = 0; i <= e - 5; i++)
        {

            _positions[4] = new Vector3(0.40f, 0f, -1.080f);
            _positions[5] = new Vector3(-0.39f, 0f, -1.96f);
        }

        _arr.Add(Instantiate(_pylon, _positions[0],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[1],_pylon.transform.rotation));

        _arr.Add(Instantiate(_pylon, _positions[2],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[3],_pylon.transform.rotation));

        _arr.Add(Instantiate(_pylon, _positions[4],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[5],_pylon.transform.rotation));
    }
    private void PylonPatternFourth(int _pylonsCountforPattern)
    {
        StartTimer();
        _pylonCount=_pylonsCountforPattern;
        // Nine passes, i from 0 to 8, each rebuilding the same eight positions. dummy needs at
        // least eight entries.
        for (int i = 0; i <= _pylonsCountforPattern; i++)
        {
            _positions = new Vector3[dummy.Length];
            _positions[0] = new Vector3(-0.4f, 0f, -2.91f);
            _positions[1] = new Vector3(0.3f, 0f, -2.25f);
            _positions[2] = new Vector3(1.15f, 0f, -1.62f);
            _positions[3] = new Vector3(0.31f, 0f, -1.16f);
            _positions[4] = new Vector3(-0.52f, 0f, -0.96f);
            _positions[5] = new Vector3(-1.45f, 0f, -0.54f);
            _positions[6] = new Vector3(-0.67f, 0f, 0.03f);
            _positions[7] = new Vector3(0.27f, 0f, 0.45f);
        }
        _arr.Add(Instantiate(_pylon, _positions[0],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[1],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[2],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[3],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[4],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[5],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[6],_pylon.transform.rotation));
        _arr.Add(Instantiate(_pylon, _positions[7],_pylon.transform.rotation));


    }



    private void ReadFromCSV()
    {
    }


    public void SaveDataToCSV()
    {
        // Each call appends all four lists again in full, since they are not cleared after
        // sending.
        SendData();
        
    }


}
