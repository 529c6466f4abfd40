using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// On coins: while enabled (the magnet power runs), draws its object toward the "Player".
    /// </summary>
    public class Magnetic : MonoBehaviour
    {
        public float Speed = 30;

        void Update()
        {
            Vector3 Target = GameObject.Find("Player").transform.position;
            transform.position = Vector3.MoveTowards(transform.position, Target, Speed * Time.deltaTime);
        }
    }
}
