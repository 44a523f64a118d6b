using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Patient
{
    public string patientName = "";
    public List<Condition> conditions = new List<Condition>();
}

public class Condition
{
    public List<Trial> trials = new List<Trial>();
}

/// <summary>
/// Each constructor fills only its own fields. The others stay null and are written as empty CSV
/// cells.
/// </summary>
public class Trial
{
    public string startTime;
    public string endTime;
    public string width;
    public string height;
    public string thickness;

    public string _headpostion;

    

    public Trial(string _startTime, string _endTime)
    {
        startTime = _startTime;
        endTime = _endTime;
    }

    public Trial(string _position)
    {
        _headpostion = _position;
    }

    public Trial(string _startTime, string _endTime,string _width,string _height,string _thickness)
    {
        startTime = _startTime;
        endTime = _endTime;
        height = _height;
        width = _width;
        thickness = _thickness;
    }
}

public static class CSVReadWrite
{
    public static int k;

    // New CSV outputter framework for use in the Doorway Module.
    #region Doorway CSV
    /// <summary>
    /// - CSV writer for Doorway Module-
    /// fileName => Name of module (DoorwayModule).
    /// trials => Player Data, noteable Starting and Ending Time.
    /// Player Width, height, and thickness are constants for Doorway.
    /// </summary>
    public static void WriteToDoorModuleCSV(string fileName, List<Trial> trials)
    {
        // dataPath has no slash before "_DoorwayModule", so the folder is created next to the
        // Assets folder as a sibling, not inside it.
        WriteToDoorModuleCSV(fileName, trials, Application.dataPath + "_DoorwayModule/CSVFolder");
    }

    /// <summary>
    /// - CSV writer for Doorway Module-
    /// fileName => Name of module (DoorwayModule).
    /// trials => Player Data, noteable Starting and Ending Time.
    /// Player Width, height, and thickness are constants for each individually.
    /// </summary>
    public static void WriteToDoorModuleCSV(string fileName, List<Trial> trials, string path)
    {
        try
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            // The folder is created before the empty check, so an empty list still leaves an empty
            // directory behind.
            if (trials.Count < 1)
            {
                Debug.LogWarning("NO TRIALS TO ADD.");
                return;
            }

            int sessionCount = 1;
            if (!File.Exists(path + "/" + fileName + ".csv"))
                File.WriteAllText(path + "/" + fileName + ".csv", fileName + ",Trial,Start Time,End Time, Width,Height,Thickness");
            else
            {
                string[] lines = File.ReadAllLines(path + "/" + fileName + ".csv");
                for (int i = 1; i < lines.Length; i++)
                    if (lines[i][0] != '-') sessionCount++;
            }


            string fileDataToAppend =
                "\nCondition " + sessionCount + "," + 1 + "," + trials[0].startTime + "," + trials[0].endTime +
                "," + trials[0].width + "," + trials[0].height + "," + trials[0].thickness;

            for (int i = 1; i < trials.Count; i++)
                fileDataToAppend +=
                    "\n-," + (i + 1) + "," + trials[i].startTime + "," + trials[i].endTime + "," + trials[i].width + "," + trials[i].height + "," + trials[i].thickness;

            // The whole file is read and then rewritten on every call, so the cost grows with file
            // size.
            File.WriteAllText(path + "/" + fileName + ".csv", File.ReadAllText(path + "/" + fileName + ".csv") + fileDataToAppend);

            Debug.Log("Finished Outputting CSV File.");
        }
        catch
        {
            Debug.LogWarning("FAILED TO OUTPUT THE CSV FILE.");
        }
    }
    #endregion

    #region Obstacle CSV
    public static void WriteObstacleModuleCSV(string fileName, List<Trial> trials)
    {
        // This routes to the door writer, which formats rows the same way, with the obstacle
        // folder as a sibling of Assets.
        WriteToDoorModuleCSV(fileName, trials, Application.dataPath + "_ObstacleModule/CSVFolder");
    }
    /// <summary>
    /// - CSV writer for Obstacle Module-
    /// fileName => Name of module.
    /// trials => Player Data, noteable Starting and Ending Time.
    /// </summary>
    public static void WriteToObstacleModuleCSV(string fileName, List<Trial> trials, string path)
    {
        try
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            if (trials.Count < 1)
            {
                Debug.LogWarning("NO TRIALS TO ADD.");
                return;
            }

            int sessionCount = 1;
            if (!File.Exists(path + "/" + fileName + ".csv"))
                File.WriteAllText(path + "/" + fileName + ".csv", fileName + ",Trial,Start Time,End Time, Width,Height,Thickness");
            else
            {
                string[] lines = File.ReadAllLines(path + "/" + fileName + ".csv");
                for (int i = 1; i < lines.Length; i++)
                    if (lines[i][0] != '-') sessionCount++;
            }


            string fileDataToAppend =
                "\nCondition " + sessionCount + "," + 1 + "," + trials[0].startTime + "," + trials[0].endTime +
                "," + trials[0].width + "," + trials[0].height + "," + trials[0].thickness;

            for (int i = 1; i < trials.Count; i++)
                fileDataToAppend +=
                    "\n-," + (i + 1) + "," + trials[i].startTime + "," + trials[i].endTime + "," + trials[i].width + "," + trials[i].height + "," + trials[i].thickness;

            File.WriteAllText(path + "/" + fileName + ".csv", File.ReadAllText(path + "/" + fileName + ".csv") + fileDataToAppend);

            Debug.Log("Finished Outputting CSV File.");
        }
        catch
        {
            Debug.LogWarning("FAILED TO OUTPUT THE CSV FILE.");
        }
    }
    #endregion



    /// <summary>
    /// - CSV writer for Balancebeam -
    /// patientName => Name of player (BalanceBeam_Trials).
    /// trials => List of trials with their start and end times.
    /// </summary>
    public static void WriteToCSV(string patientName, List<Trial> trials)
    {
        WriteToCSV(patientName, trials, Application.dataPath + "/BalanceBeamResults");
    }

    /// <summary>
    /// - CSV writer for Balancebeam -
    /// patientName => Name of player (BalanceBeam_Trials).
    /// trials => List of trials with their start and end times.
    /// path => Custom save location (Set to project folder by default). 
    /// </summary>
    public static void WriteToCSV(string patientName, List<Trial> trials, string path)
    {
        try
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            if (trials.Count < 1)
            {
                Debug.LogWarning("NO TRIALS TO ADD.");
                return;
            }

            // A session count is derived from the lines that do not start with '-'. For example, a
            // header, "Condition 1", then "-" gives 2.
            int sessionCount = 1;
            if (!File.Exists(path + "/" + patientName + ".csv"))
                File.WriteAllText(path + "/" + patientName + ".csv", patientName + ",Trial,Start Time,End Time,");
            else
            {
                string[] lines = File.ReadAllLines(path + "/" + patientName + ".csv");
                for (int i = 1; i < lines.Length; i++)
                    if (lines[i][0] != '-') sessionCount++;
            }


            string fileDataToAppend =
                "\nCondition " + sessionCount + "," + 1 + "," + trials[0].startTime + "," + trials[0].endTime;
            for (int i = 1; i < trials.Count; i++)
                fileDataToAppend +=
                    "\n-," + (i + 1) + "," + trials[i].startTime + "," + trials[i].endTime;

            File.WriteAllText(path + "/" + patientName + ".csv", File.ReadAllText(path + "/" + patientName + ".csv") + fileDataToAppend);

            Debug.Log("Finished Outputting CSV File.");
        }
        catch
        {
            Debug.LogWarning("FAILED TO OUTPUT THE CSV FILE.");
        }
    }

    /// <summary>
    /// - CSV to Patient Data retrival -
    /// patientName => Input player name (Without file extantions);
    /// If no CSVFolder is located in the "Project" folder, The method will build the directory for said folder.
    /// </summary>
    public static Patient ReadFromCSV(string patientName) // For reading trials.
    {
        // "/../CSVFolder" resolves to the project root, which is one level above Assets.
        if (!Directory.Exists(Application.dataPath + "/../CSVFolder"))
            Directory.CreateDirectory(Application.dataPath + "/../CSVFolder");

        return ReadFromCSV(patientName, Application.dataPath + "/../CSVFolder");
    }

    /// <summary>
    /// - CSV to Patient Data retrival -
    /// patientName => Input player name (Without file extantions);
    /// path => Folder holding the CSV file.
    /// </summary>
    public static Patient ReadFromCSV(string patientName, string path)
    {
        try
        {
            if (!File.Exists(path + "/" + patientName + ".csv"))
            {
                Debug.LogWarning("NO CSV FOUND.");
                return null;
            }

            Patient patient = new Patient();
            patient.patientName = patientName;

            string[] lines = File.ReadAllLines(path + "/" + patientName + ".csv");
            Condition currentCondition = null;
            // Line 0 is the header and is skipped. A line whose first cell is not "-" begins a new
            // condition.
            for (int j = 1; j < lines.Length; j++)
            {
                string[] str = lines[j].Split(',');
                if (str[0] != "-")
                {
                    if (currentCondition != null)
                        patient.conditions.Add(currentCondition);

                    currentCondition = new Condition();
                }

                // Only columns 2 and 3 are kept; a row with fewer than four cells throws and the
                // method returns null.
                currentCondition.trials.Add(new Trial(str[2], str[3]));
            }
            // If the file holds only a header, a null condition is added.
            patient.conditions.Add(currentCondition);

            Debug.Log("Patient read successfully.");

            return patient;
        }
        catch
        {
            Debug.LogWarning("FAILED TO CREATE PATIENT FROM CSV FILE.");
            return null;
        }
    }
}
