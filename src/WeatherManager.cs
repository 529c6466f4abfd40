using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// On the "Player": turns the rain and wind effects and their sounds on and off. The sounds
    /// are the WeaterSounds under "S&M", so pausing the game pauses them too.
    /// </summary>
    public class WeatherManager : MonoBehaviour
    {
        public GameObject RainEffect;
        public GameObject WindEffect;
        public WeaterSounds RainSound;
        public WeaterSounds WindSound;

        public void StartRain()
        {
            RainEffect.SetActive(true);
            RainSound.GetComponent<AudioSource>().Play();
        }

        public void StopRain()
        {
            RainEffect.SetActive(false);
            RainSound.GetComponent<AudioSource>().Stop();
        }

        /// <summary>
        /// A tailwind (Forward) blows the effect along the road; a headwind mirrors it to blow
        /// against the car.
        /// </summary>
        public void StartWind(bool Forward)
        {
            WindEffect.transform.localEulerAngles = new Vector3(0, Forward ? 0 : 180, 0);
            WindEffect.SetActive(true);
            WindSound.GetComponent<AudioSource>().Play();
        }

        public void StopWind()
        {
            WindEffect.SetActive(false);
            WindSound.GetComponent<AudioSource>().Stop();
        }
    }
}
