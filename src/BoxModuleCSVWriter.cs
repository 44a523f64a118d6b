/*
 * Writes a list of recorded head-pose samples to a CSV file, and picks a fresh numbered file name
 * when one already exists. The two-argument overload uses a _BoxModule/CSVFolder under the Unity
 * data path. The three-argument overload creates the folder, writes a header, builds one row per
 * sample and appends the rows. Experiment is a plain holder of nine strings, one for each column
 * after the two label columns.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
public class BoxModuleCSVWriter : MonoBehaviour
{
    /// <summary>
    /// k is static, so it keeps its value across calls for the whole session, and it feeds both the
    /// file suffix and the Experiment label of the first row.
    /// </summary>
    public static int k;
    public static void WriteToCSVBoxModule(string fileName, List<Experiment> experiment)
    {
        WriteToCSVBoxModule(fileName, experiment, Application.dataPath + "/_BoxModule/CSVFolder");
    }
    public static void WriteToCSVBoxModule(string fileName, List<Experiment> experiment, string path)
    {
        try 
        { 
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // An empty list returns after the folder has been made but before any file is written.
            if (experiment.Count < 1)
            {
                Debug.LogWarning("NO TRIALS TO ADD.");
                return;
            }

            // If the file already exists, a new name is made by appending k, e.g.
            // "BalancePlateResults" then "BalancePlateResults1"; k steps past the suffixed files
            // already there, so an earlier run's file is not overwritten.
            if (!File.Exists(path + "/" + fileName + ".csv"))
            {
                File.WriteAllText(path + "/" + fileName + ".csv", ",,Start Time,End Time,Pos X, Pos Y, Pos Z, Rot X, Rot Y, Rot Z, Rot W");
            }
            else
            {
                
                k += 1 ;
                while (File.Exists(path + "/" + fileName + k + ".csv"))
                    k += 1;
                fileName += k.ToString();
                File.WriteAllText(path + "/" + fileName + ".csv", ",,Start Time,End Time,Pos X, Pos Y, Pos Z, Rot X, Rot Y, Rot Z, Rot W");
                
            }
        

            // The first row is labelled "Experiment k+1" with trial number 1. Later rows put "-"
            // in the first column followed by their 1-based index, so the third sample starts
            // "-,3,". Values are written exactly as given, with no quoting.
            string contents = "\nExperiment " + (k + 1) + ",1," + 
                experiment[0].startTime + "," +
                experiment[0].endTime + "," +
                experiment[0].posX + "," +
                experiment[0].posY + "," +
                experiment[0].posZ + "," +
                experiment[0].rotX + "," +
                experiment[0].rotY + "," +
                experiment[0].rotZ + "," +
                experiment[0].rotW;
            for (int i = 1; i < experiment.Count; i++)
            {
                contents += "\n-," + (i + 1) + "," +
                experiment[i].startTime + "," +
                experiment[i].endTime + "," +
                experiment[i].posX + "," +
                experiment[i].posY + "," +
                experiment[i].posZ + "," +
                experiment[i].rotX + "," +
                experiment[i].rotY + "," +
                experiment[i].rotZ + ","+ 
                experiment[i].rotW;
            }
            // The file is read back and rewritten with the new rows appended after the header that
            // was just written.
            File.WriteAllText(path + "/" + fileName + ".csv", File.ReadAllText(path + "/" + fileName + ".csv") + contents);

            Debug.Log("Finished Outputting CSV File.");
        }
        catch
        {
            // Any exception, such as an IO failure or a null list throwing on Count, only logs
            // this warning and is not rethrown.
            Debug.LogWarning("FAILED TO OUTPUT THE CSV FILE.");
        }
    }

}

public class Experiment
{

    public string startTime;
    public string endTime;
    public string posX;
    public string posY;
    public string posZ;
    public string rotX;
    public string rotY;
    public string rotZ;
    public string rotW;


    public Experiment(string _startTime, string _endTime, string _posX, string _posY, string _posZ , string _rotX, string _rotY , string _rotZ , string _rotW)
    {
        startTime = _startTime;
        endTime = _endTime;
        posX = _posX;
        posY = _posY;
        posZ = _posZ;
        rotX = _rotX;
        rotY = _rotY;
        rotZ = _rotZ;
        rotW = _rotW;

    }

}
