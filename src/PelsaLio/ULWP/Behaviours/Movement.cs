/*
 * Moves its object in world space by Speed units per second, scaled by each frame's delta time.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class Movement : MonoBehaviour
    {
        public Vector3 Speed = Vector3.zero;

        protected void Update()
        {
            transform.position += Speed * Time.deltaTime;
        }
    }
}
