/*
 * Serializable snapshot of a transform's world position and rotation quaternion, stamped with the
 * seconds since the level loaded. The constructor copies all eight values once, so later movement
 * of the transform does not change the snapshot.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TransformData
{
    public float animTime;

    public float posX;
    public float posY;
    public float posZ;
    public float rotX;
    public float rotY;
    public float rotZ;
    public float rotW;



    public TransformData (Transform tranformToCopy)
    {
       
        animTime = Time.timeSinceLevelLoad; 
        posX = tranformToCopy.position.x;
        posY = tranformToCopy.position.y;
        posZ = tranformToCopy.position.z;
        rotX = tranformToCopy.rotation.x;
        rotY = tranformToCopy.rotation.y;
        rotZ = tranformToCopy.rotation.z;
        rotW = tranformToCopy.rotation.w;


    }
}
