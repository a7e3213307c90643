using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    /// <summary>
    /// Moves the object by Speed in world units per second.
    /// </summary>
    public class Movement : MonoBehaviour
    {
        public Vector3 Speed = new Vector3(0, 0, 0);

        protected void Update()
        {
            transform.position += Speed * Time.deltaTime;
        }
    }
}
