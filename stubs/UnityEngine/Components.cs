// Stand-in for the Unity engine's built-in components (rendering, animation, 2D physics, audio):
// Unity can't run here and is not rebuilt. They hold the state that the game sets; nothing is drawn,
// animated, simulated or heard. The host (example/) moves the car and shows this state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public struct AnimatorStateInfo
    {
        /// <summary>
        /// No animation controller runs here, so no state is ever playing.
        /// </summary>
        public bool IsName(string name)
        {
            return false;
        }
    }

    /// <summary>
    /// Remembers the triggers set (until reset) and the bools.
    /// </summary>
    public class Animator : Behaviour
    {
        public HashSet<string> Triggers = new HashSet<string>();
        public SortedDictionary<string, bool> Bools = new SortedDictionary<string, bool>();

        public void SetTrigger(string name)
        {
            Triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            Triggers.Remove(name);
        }

        public void SetBool(string name, bool value)
        {
            Bools[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }

        internal override Component Clone()
        {
            Animator Copied = (Animator)base.Clone();
            Copied.Triggers = new HashSet<string>(Triggers);
            Copied.Bools = new SortedDictionary<string, bool>(Bools);
            return Copied;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
    }

    public class ConstantForce2D : Behaviour
    {
        public Vector2 relativeForce { get; set; }
    }

    public class WheelJoint2D : Behaviour
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class EdgeCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing: it keeps its playing and paused state and the clips asked for (Requests),
    /// which the host shows and clears.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public List<AudioClip> Requests = new List<AudioClip>();
        private bool Paused;

        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Paused = false;
            Requests.Add(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Requests.Add(clip);
        }

        public void Stop()
        {
            isPlaying = false;
            Paused = false;
        }

        public void Pause()
        {
            Paused = Paused || isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = isPlaying || Paused;
            Paused = false;
        }

        internal override Component Clone()
        {
            AudioSource Copied = (AudioSource)base.Clone();
            Copied.Requests = new List<AudioClip>();
            return Copied;
        }
    }
}
