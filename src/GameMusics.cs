/*
 * Adds StopSound, which halts its AudioSource so a later UnPause won't resume.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GameMusics : SoundPlayer
    {
        public void StopSound()
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
