/*
 * Spins its object by RotationSpeed degrees per second around its local axes each frame.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class Rotation : MonoBehaviour
    {
        public Vector3 RotationSpeed = Vector3.zero;

        protected void Update()
        {
            transform.Rotate(RotationSpeed * Time.deltaTime);
        }
    }
}
