// Stand-in for the Unity engine's built-in components and assets, holding just their state.
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { VelocityChange }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Plain state: Engine.Frame never moves the body by it, while Unity's physics integrates
        /// velocity each fixed step.
        /// </summary>
        public Vector3 velocity;
        public bool isKinematic;

        public void AddRelativeForce(Vector3 force, ForceMode mode)
        {
            velocity += transform.rotation * force;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = { new Material() };
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Sprite : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
