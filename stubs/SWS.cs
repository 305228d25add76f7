// Stand-in for the Simple Waypoint System package: the spline mover's tween and the navmesh mover.
using UnityEngine;
using UnityEngine.AI;

namespace SWS
{
    public class Tween
    {
        public bool isPaused;
    }

    public class splineMove : MonoBehaviour
    {
        public Tween tween;

        public void StartMove()
        {
            tween = new Tween();
        }

        public void Pause()
        {
            tween.isPaused = true;
        }

        public void Resume()
        {
            tween.isPaused = false;
        }
    }

    public class navMove : MonoBehaviour
    {
        public bool isPaused;

        public void Pause(bool value)
        {
            isPaused = true;
        }

        public void Resume()
        {
            isPaused = false;
        }

        public void ChangeSpeed(float value)
        {
            GetComponent<NavMeshAgent>().speed = value;
        }
    }
}
