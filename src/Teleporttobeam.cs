/*
 * Moves the camera rig onto the _initialPos transform's world position.
 */
using UnityEngine;

public class Teleporttobeam : MonoBehaviour
{
    public Transform _initialPos;
    public Transform _cameraRig;

    public void Move()
    {
        _cameraRig.position = _initialPos.position;
    }
}
