/*
 * Each frame, moves this object vertically toward the beam's height at 0.5 units per second,
 * keeping its x and z.
 */
using UnityEngine;

public class Elevator : MonoBehaviour
{
    public Transform beam;
    public void Update()
    {
        transform.position=Vector3.MoveTowards(transform.position,new Vector3(transform.position.x,beam.position.y,transform.position.z),0.5f*Time.deltaTime);
    }
}
