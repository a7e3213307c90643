/*
 * Every frame turns the object to face along the camera-to-object direction, since 2p − c is the
 * camera position mirrored through the object.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class Billboard : MonoBehaviour
    {
        protected void Update()
        {
            transform.LookAt(2 * transform.position - UnityEngine.Camera.main.transform.position, Vector3.up);
        }
    }
}
