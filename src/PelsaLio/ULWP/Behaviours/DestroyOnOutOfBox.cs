/*
 * Destroys its object once its world position leaves an axis-aligned box from PointFrom to
 * PointTo; the optional TransformFrom and TransformTo overwrite those corners with their positions
 * in Start.
 */
using UnityEngine;
namespace PelsaLio.ULWP.Behaviours
{
    public class DestroyOnOutOfBox : MonoBehaviour
    {
        public Vector3 PointFrom;
        public Vector3 PointTo;
        
        /// <summary>
        /// Read once in Start; later movement of these transforms doesn't move the box.
        /// </summary>
        [SerializeField]
        protected Transform TransformFrom;
        [SerializeField]
        protected Transform TransformTo;

        protected void Start()
        {
            if (TransformFrom != null)
            {
                PointFrom = TransformFrom.position;
            }

            if (TransformTo != null)
            {
                PointTo = TransformTo.position;
            }
        }

        protected void Update()
        {
            Vector3 currentPosition = transform.position;
            
            // PointFrom must be the smaller corner on every axis; edges count as inside, e.g. with
            // PointTo.y 5, y = 5 stays and 5.1 is destroyed.
            if (currentPosition.y < PointFrom.y || currentPosition.y > PointTo.y ||
                currentPosition.x < PointFrom.x || currentPosition.x > PointTo.x ||
                currentPosition.z < PointFrom.z || currentPosition.z > PointTo.z
            )
            {
                Destroy(gameObject);
            }
        }
    }
}
