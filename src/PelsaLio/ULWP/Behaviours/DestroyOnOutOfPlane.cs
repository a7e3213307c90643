/*
 * Destroys its object once one coordinate of its world position crosses a threshold. Start picks,
 * from Plane and WorkType, a delegate comparing that axis with Value, and Update calls it each
 * frame. With the defaults, the object is destroyed once y drops below −10.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class DestroyOnOutOfPlane : MonoBehaviour
    {
        public enum EPlane
        {
            X,
            Y,
            Z
        }

        public enum EWorkType
        {
            MORE,
            LESS
        }

        public EPlane Plane = EPlane.Y;
        public EWorkType WorkType = EWorkType.LESS;
        public float Value = -10.0f;

        /// <summary>
        /// The delegates read the Value field when called, so changing Value later takes effect,
        /// while changing Plane or WorkType after Start does not.
        /// </summary>
        protected delegate bool CheckCondition();
        protected CheckCondition condition;

        protected void Update()
        {
            // Relies on Start having set condition; a subclass overriding Start must call this
            // base version.
            if (condition())
            {
                Destroy(gameObject);
            }
        }

        protected virtual void Start()
        {
            switch (Plane)
            {
                case EPlane.X:
                    if (WorkType == EWorkType.LESS)
                    {
                        // Strict comparisons: a position exactly at Value is kept.
                        condition = delegate () { return transform.position.x < Value; };
                    }
                    else
                    {
                        condition = delegate () { return transform.position.x > Value; };
                    }
                    break;

                case EPlane.Y:
                    if (WorkType == EWorkType.LESS)
                    {
                        condition = delegate () { return transform.position.y < Value; };
                    }
                    else
                    {
                        condition = delegate () { return transform.position.y > Value; };
                    }
                    break;

                case EPlane.Z:
                    if (WorkType == EWorkType.LESS)
                    {
                        condition = delegate () { return transform.position.z < Value; };
                    }
                    else
                    {
                        condition = delegate () { return transform.position.z > Value; };
                    }
                    break;
            }
        }
    }
}
