using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Tracks this object's transform every frame and adds it to samples while check is true.
/// </summary>
public class GetHeadPosition : MonoBehaviour
{
    public static string filePath;
      public string startTime;
      public string endTime;
      List<Experiment> samples = new List<Experiment>();

    public bool check;
 

    public float posX;
    public float posY;
    public float posZ;
    public float rotX;
    public float rotY;
    public float rotZ;
    public float rotW;


    private float timer;
    private string seconds;
    private string minutes;
    private float hours;
    void Start()
    {


    }
    /// <summary>
    /// Sets check so Update starts adding samples and stamps the start time from the running clock
    /// text.
    /// </summary>
    public void GetStartTime()
    {
        check = true;
        startTime = (minutes + " : " + seconds);
    }
    public void GetEndTime()
    {
         endTime = (minutes + " : " + seconds);
        Debug.Log("endtime" + endTime);
        foreach (Experiment sample in samples)
            sample.endTime = endTime;

    }

    /// <summary>
    /// Saves the collected samples and then clears check, so the next Update empties them.
    /// </summary>
    public void SaveDataToCSV()
    {
        
        BoxModuleCSVWriter.WriteToCSVBoxModule("BalancePlateResults", samples);
        check = false;

    }

    public void TransformData(Transform tranformToCopy)
    {

        posX = tranformToCopy.position.x;
        posY = tranformToCopy.position.y;
        posZ = tranformToCopy.position.z;
        rotX = tranformToCopy.rotation.x;
        rotY = tranformToCopy.rotation.y;
        rotZ = tranformToCopy.rotation.z;
        rotW = tranformToCopy.rotation.w;


    }

    // Update is called once per frame
  
    private float speed = 1;

    /// <summary>
    /// The clock always runs from scene start, so start and end times are elapsed minutes and
    /// seconds since load; e.g. 125 s gives "02" and "05".
    /// </summary>
    public void Update()
    {
        timer += Time.deltaTime * speed;
        minutes = Math.Floor((timer % 3600) / 60).ToString("00");
        seconds = Math.Floor(timer % 60).ToString("00");

        posX = transform.position.x;
        posY = transform.position.y;
        posZ = transform.position.z;
        rotX = transform.rotation.x;
        rotY = transform.rotation.y;
        rotZ = transform.rotation.z;
        rotW = transform.rotation.w;



        // While recording, each frame adds one sample carrying the current startTime and endTime;
        // Stop sets endTime on the samples already taken.
        if (check == true)
        {

            Debug.Log("test: " + posX.ToString() + "," + posY.ToString() + "," + posZ.ToString() +  "," + rotX.ToString() + "," + rotY.ToString() + "," + rotZ.ToString() + "," + rotW.ToString());
         
       
            samples.Add(new Experiment(startTime, endTime, posX.ToString(CultureInfo.InvariantCulture), posY.ToString(CultureInfo.InvariantCulture), posZ.ToString(CultureInfo.InvariantCulture), rotX.ToString(CultureInfo.InvariantCulture), rotY.ToString(CultureInfo.InvariantCulture), rotZ.ToString(CultureInfo.InvariantCulture), rotW.ToString(CultureInfo.InvariantCulture)));
        }
        else
        {
            // Outside recording the buffer is emptied every frame, so samples must be saved before
            // check is cleared.
            samples.Clear();
        }
        
    }
}
