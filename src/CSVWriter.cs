using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class CSVWriter : MonoBehaviour
{
    //test files for csv output
    public void Start()
    {
        //this is for if there isnt an already existing folder in the application data file
        if (!Directory.Exists(Application.dataPath + "/CSVFolder")) {
            Directory.CreateDirectory(Application.dataPath + "/CSVFolder");
        }
        fileName = Application.dataPath + "/CSVFolder/test.csv";
    }

    public void Update()
    {
        // Output test for patient reading
        if (Input.GetKeyDown(KeyCode.U))
        {
            // ReadFromCSV returns null if the file is missing or unreadable, and the next line
            // would then throw.
            Patient patient = CSVReadWrite.ReadFromCSV("Jane_Sample");
            Debug.Log("[Patient Name:" + patient.patientName + "]");
            for (int i = 0; i < patient.conditions.Count; i++)
            {
                Debug.Log("-Condition "+(i+1)+"-");
                for (int j = 0; j < patient.conditions[i].trials.Count; j++)
                {
                    Debug.Log("| Trial: " + (j + 1) + " | Start Time: " + patient.conditions[i].trials[j].startTime + " | End Time: " + patient.conditions[i].trials[j].endTime+" |");
                }
            }
        }
      
    }

    [System.Serializable]
    public class Player
    {
       public int condition;
       public float StartTime;
       public float EndTime;

       public Player(int _condition,float _startTime, float _endTime)
        {
            condition = _condition;
            StartTime = _startTime;
            EndTime = _endTime;
        }

    }

    [System.Serializable]
    public class PlayerList
    {
        public Player[] player;
    }
    public PlayerList myPlayerList = new PlayerList();
    private string fileName = "";
    /// <summary>
    /// The file is first truncated to just the header, then reopened to append the rows, so it
    /// always holds only the current list.
    /// </summary>
    public void WriteCSV()
    {
        //checking for certain conditions in the playerlist file
        if (myPlayerList.player.Length != 0) {
            //this will create a new fine if the fine does not exist already
            TextWriter tw_new = new StreamWriter(fileName, false);
            tw_new.WriteLine("Condition#, StartTime,EndTime");
            tw_new.Close();

            //appends data
            TextWriter tw = new StreamWriter(fileName, true);
            for (int i = 0; i < myPlayerList.player.Length; i++) {
                tw.WriteLine(myPlayerList.player[i].condition.ToString() + "," +
                             myPlayerList.player[i].StartTime.ToString(CultureInfo.InvariantCulture) + "," +
                             myPlayerList.player[i].EndTime.ToString(CultureInfo.InvariantCulture));
            }
            tw.Close();

        }
    }


    /// <summary>
    /// SavePlayerData saves a high volume of csv data to a single patient csv file for easier accessing memory later
    /// Not only does this it Prints an output into a text file which is easier to read for admins rather than reading CSV
    ///playername= Where all files will get their Pateint name from
    ///playerData= List of information about the stats of the balance beam
    /// </summary>
    public static void SavePlayerData(string playerName, List<Player> playerData)

   {
        if (playerData.Count < 1)
        {
            Debug.LogWarning("PLAYER DATA TO ADD TO CSV IS EMPTY.");
            return;
        }

        //These if statements create if theres no directory present of the CSVFolder or creates a file for new patients
        if (!Directory.Exists(Application.dataPath + "/CSVFolder"))
            Directory.CreateDirectory(Application.dataPath + "/CSVFolder");

        int sessionCount = 1;//default session count for the patient

        //checks for if there are more than one csv files in a patients file
        if (!File.Exists(Application.dataPath + "/CSVFolder/" + playerName + "_Data.txt"))
            File.WriteAllText(Application.dataPath + "/CSVFolder/" + playerName + "_Data.txt", "Participant Name: " + playerName);
        else
            sessionCount = (File.ReadAllLines(Application.dataPath + "/CSVFolder/" + playerName + "_Data.txt").Length - 1) / 6 + 1;



        // Trialsnconditions refers the number attached to the patient when following trial restriictionns
        string trialnconditions = "Conditions: ";
        string _startTime = "Start Time: ";
        string _endTime = "End Time: ";

        //append data 
        foreach (Player _player in playerData)
        {
            trialnconditions += _player.condition.ToString() + ", ";
            _startTime += _player.StartTime.ToString("0.000", CultureInfo.InvariantCulture) + ", ";
            _endTime += _player.EndTime.ToString("0.000", CultureInfo.InvariantCulture) + ", ";
        }

        //Cleaning data 
        trialnconditions = trialnconditions.Substring(0, trialnconditions.Length - 2);
        _startTime = _startTime.Substring(0, _startTime.Length - 2);
        _endTime = _endTime.Substring(0, _endTime.Length - 2);

        //input test  inorder to write data in the file
        File.WriteAllText(Application.dataPath + "/CSVFolder/" + playerName + "_Data.txt",
            File.ReadAllText(Application.dataPath + "/CSVFolder/" + playerName + "_Data.txt") + "\n\n-Session " + sessionCount + "-\n\n" +
            trialnconditions + "\n" + _startTime + "\n" + _endTime);
        //Debug to show  an outputed text file in the console
        Debug.Log("Finished Outputting TXT File.");

        //checks if these csv files already exist or the patient is new
        if (!File.Exists(Application.dataPath + "/CSVFolder/" + playerName + "_Data.csv"))
        {
            File.WriteAllText(Application.dataPath + "/CSVFolder/" + playerName + "_Data.csv",
                playerName + ",Condition,Start Time,End Time");
            sessionCount = 1;
        }
        else
        {
            //String manipulation to get the correct session date
            string[] lines = File.ReadAllLines(Application.dataPath + "/CSVFolder/" + playerName + "_Data.csv");
            sessionCount = 1;
            for (int i = 1; i < lines.Length; i++)
                if (lines[i][0] != '-') sessionCount++;
        }

        //string maniipulating to match file struture that is easier to read for CSV
        string fileDataToAppend =
            "\nSession " + sessionCount + "," + playerData[0].condition + "," + playerData[0].StartTime.ToString(CultureInfo.InvariantCulture) +
            "," + playerData[0].EndTime.ToString(CultureInfo.InvariantCulture);
        for (int i = 1; i < playerData.Count; i++)
            fileDataToAppend +=
                "\n-," + playerData[i].condition + "," + playerData[i].StartTime.ToString(CultureInfo.InvariantCulture) + "," + playerData[i].EndTime.ToString(CultureInfo.InvariantCulture);

        //append info to the csv file an keeps data to the appropiate columns for easier data analysis
        File.WriteAllText(Application.dataPath + "/CSVFolder/" + playerName + "_Data.csv",
            File.ReadAllText(Application.dataPath + "/CSVFolder/" + playerName + "_Data.csv") + fileDataToAppend);
        Debug.Log("Finished Outputting CSV File.");
    }

    /// <summary>
    /// The following read methods are generally not of use, these were used for the previous iteration of data storage
    /// They are still here in the event that we need to generate more csv data stuff
    /// 
    /// PREVIOUSLY the folowing methods allowed for the programmers to retrieve and validate past data for the beam, even possible to view
    /// for the user 
    /// </summary>



    public static DataReturn ReadCSV(string playerName)
    {
        try
        {
            if (!File.Exists(Application.dataPath + "/CSVFolder/" + playerName + "_Data.csv"))
            {
                Debug.LogWarning("NO CSV FOUND!");
                return null;
            }

            string[] lines = File.ReadAllLines(Application.dataPath + "/CSVFolder/" + playerName + "_Data.csv");
            DataReturn currentData = new DataReturn();
            currentData.patientName = lines[0].Split(',')[0];

            Session currentSession = null;
            for (int i = 1; i < lines.Length; i++)
            {
                string[] str = lines[i].Split(',');
                if (str[0] != "-")
                {
                    if (currentSession != null)
                        currentData.sessions.Add(currentSession);

                    currentSession = new Session();
                }

                currentSession.data.Add(new Player(int.Parse(str[1]), float.Parse(str[2], CultureInfo.InvariantCulture), float.Parse(str[3], CultureInfo.InvariantCulture)));
            }
            currentData.sessions.Add(currentSession);

            return currentData;
        }
        catch
        {
            Debug.LogWarning("CSV FILE FAILED TO READ PROPPELY!");
            return null;
        }
    }

    public static DataReturn ReadTXT(string playerName)
    {
        try
        {
            if (!File.Exists(Application.dataPath + "/CSVFolder/" + playerName + "_Data.txt"))
            {
                Debug.LogWarning("NO TXT FOUND!");
                return null;
            }

            string[] lines = File.ReadAllLines(Application.dataPath + "/CSVFolder/" + playerName + "_Data.txt");
            DataReturn currentData = new DataReturn();
            // The text file's first line is "Participant Name: " and the name.
            currentData.patientName = lines[0].Remove(0, 18);
            
            //String maniupulation to match details per session 
            for (int i = 1; i < lines.Length; i += 6)
            {
                Session currentSession = new Session();
                string[] conditions = lines[i + 3].Remove(0, 12).Trim(' ').Split(',');
                string[] startTimes = lines[i + 4].Remove(0, 12).Trim(' ').Split(',');
                string[] endTimes = lines[i + 5].Remove(0, 10).Trim(' ').Split(',');

                for (int j = 0; j < conditions.Length; j++)
                    currentSession.data.Add(new Player(int.Parse(conditions[j]), float.Parse(startTimes[j], CultureInfo.InvariantCulture), float.Parse(endTimes[j], CultureInfo.InvariantCulture)));

                currentData.sessions.Add(currentSession);
            }

            return currentData;
        }
        catch
        {
            Debug.LogWarning("CSV FILE FAILED TO READ PROPPELY!");
            return null;
        }
    }

    public class DataReturn
    {
        public string patientName = "";
        public List<Session> sessions = new List<Session>();
    }

    public class Session
    {
        public List<Player> data = new List<Player>();
    }

    }
