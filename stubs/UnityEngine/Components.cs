// A plain stand-in for the Unity engine: Camera, audio, Canvas, CanvasGroup, RectTransform, Renderer,
// Material, ParticleEmitter, Sprite, Texture and NavMeshAgent, kept as plain state (no renderer, no sound).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.all)
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                        foreach (Component c in go.components)
                            if (c is Camera cam && cam.enabled)
                                return cam;
                return null;
            }
        }

        /// <summary>
        /// Fixed in this stub, while Unity derives the aspect from the camera's viewport size.
        /// </summary>
        public float aspect => 1280f / 720f;
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only sets the flag, with no sound; Unity also plays the clip and clears isPlaying when
        /// the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        Material mat;

        public bool enabled { get; set; } = true;
        public Material material => mat ?? (mat = new Material());
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; }
    }

    public class Sprite : Object { }

    public class Texture : Object { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        bool hasDestination;
        Vector3 target;

        public float speed { get; set; } = 3.5f;

        public Vector3 destination => target;

        public float remainingDistance => hasDestination ? Vector3.Distance(transform.position, target) : 0f;

        /// <summary>
        /// Always succeeds here, and Move then goes in a straight line; Unity plans a NavMesh path
        /// and can return false.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasDestination = true;
            return true;
        }

        // Straight toward the destination, never past it, facing the way it moves.
        internal void Move(float dt)
        {
            if (!hasDestination)
                return;
            Vector3 from = transform.position, to = target - from;
            float dist = to.magnitude, step = speed * dt;
            Vector3 next = step >= dist ? target : from + to / dist * step;
            transform.position = next;
            var flat = new Vector3(to.x, 0f, to.z);
            if (step > 0 && flat.magnitude > 1e-4f)
                transform.rotation = Quaternion.LookRotation(flat, Vector3.up);
        }
    }
}
