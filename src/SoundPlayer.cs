using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// The sound components of the "S&M" object share this: each plays its own clips on the
    /// AudioSource of its object.
    /// </summary>
    public class SoundPlayer : MonoBehaviour
    {
        public AudioClip[] Clips;

        /// <summary>
        /// Plays the clip at that index of Clips once.
        /// </summary>
        public void PlaySound(int Index)
        {
            GetComponent<AudioSource>().PlayOneShot(Clips[Index]);
        }

        /// <summary>
        /// Pauses the sound that is playing, or resumes it.
        /// </summary>
        public void PauseSound(bool IsPaused)
        {
            if (IsPaused)
            {
                GetComponent<AudioSource>().Pause();
            }
            else
            {
                GetComponent<AudioSource>().UnPause();
            }
        }
    }
}
