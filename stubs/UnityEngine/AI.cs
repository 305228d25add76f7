// Stand-in for Unity's navigation agent: it walks straight to its destination at its speed.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathInvalid }

    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool pathPending => false;
        public NavMeshPathStatus pathStatus { get; private set; } = NavMeshPathStatus.PathInvalid;
        public float remainingDistance => pathStatus == NavMeshPathStatus.PathComplete ? Vector3.Distance(transform.position, destination) : Mathf.Infinity;
        Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            pathStatus = NavMeshPathStatus.PathComplete;
            return true;
        }

        void Update()
        {
            if (pathStatus == NavMeshPathStatus.PathComplete)
            {
                // Goes straight at full speed; Unity's agent follows a baked navmesh path and
                // accelerates.
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            }
        }
    }
}
