using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using SWS;

/// <summary>
/// A class for testing SendMessage and GOU functionality.
/// You can invoke any function of this class using an.
/// Event trigger and look at the console.
/// </summary>

public class MessageReceiver : MonoBehaviour
{
	void MyMethod()
	{
		// just to test reflecting a function
	}

	void PrintText(string text)
	{
		// print text
		Debug.Log(text);
	}

	/// <summary>
	/// Sets only the world yaw and keeps the other two angles.
	/// </summary>
	void RotateSprite(float newRot)
	{
		// rotate sprite
		Vector3 eDir = transform.eulerAngles;
		eDir.y = newRot; // we don't want to mess with any other value!
		transform.eulerAngles = eDir;
	}

    /// <summary>
    /// target must be a GameObject, or the cast throws. The navMove speed is set to 4 for the trip,
    /// then 1.5 after a 4-second wait at the destination.
    /// </summary>
    IEnumerator SetDestination(UnityEngine.Object target)
    {
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        navMove myMove = GetComponent<navMove>();
        GameObject tar = (GameObject)target;

        myMove.Pause(false);
        myMove.ChangeSpeed(4);

        agent.SetDestination(tar.transform.position);

        // remainingDistance is not valid while the path is still being computed.
        while (agent.pathPending)
            yield return null;

        float remain = agent.remainingDistance;
        // remainingDistance can be Infinity before it is known. The loop waits until it is finite,
        // within stoppingDistance, and the path is complete.
        while (remain == Mathf.Infinity || remain - agent.stoppingDistance > Mathf.Epsilon || agent.pathStatus != NavMeshPathStatus.PathComplete)
        {
            remain = agent.remainingDistance;
            yield return null;
        }

        yield return new WaitForSeconds(4f);

        myMove.ChangeSpeed(1.5f);
        myMove.Resume();
    }
    // activate
    IEnumerator ActivateForTime(UnityEngine.Object target)
    {
        // Shows target for 6 seconds, then hides it; target must be a GameObject.
        GameObject tar = (GameObject)target;
        tar.SetActive(true);
        yield return new WaitForSeconds(6f);
        tar.SetActive(false);
    }
}
