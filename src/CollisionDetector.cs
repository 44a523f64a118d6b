/*
 * When this object's trigger meets a collider tagged StartTimer or EndTimer, it logs that
 * collider's name. One second later a coroutine deactivates the assigned _startTimer or _endTimer
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionDetector : MonoBehaviour
{
    public GameObject _gameManager;
    public GameObject _startTimer;
    public GameObject _endTimer;
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("StartTimer"))
        {
            Debug.Log("start..colliser.." + other.gameObject.name);
            StartCoroutine(DisableAfterDelay(_startTimer, 1f));
        }

        if (other.gameObject.CompareTag("EndTimer"))
        {
            Debug.Log("End..colliser.." + other.gameObject.name);
            StartCoroutine(DisableAfterDelay(_endTimer, 1f));
        }
        
    }

    /// <summary>
    /// Waits in scaled game time, so a time scale of zero holds the object active.
    /// </summary>
    IEnumerator DisableAfterDelay(GameObject _ob, float _time)
    {
        yield return new WaitForSeconds(_time);
        _ob.SetActive(false);
    }
}
