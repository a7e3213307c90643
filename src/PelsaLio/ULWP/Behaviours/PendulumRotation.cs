/*
 * Swings its object between two Euler offsets around the rotation it had at Start. Update maps
 * elapsed time to a 0–1 phase, getNormalizedRotation turns that into a 0–1 weight, and the object
 * is set to the start rotation plus rotationStart + rotationLength × weight. The property setters
 * refresh the cached start and length; edits to the serialized fields alone reach them only
 * through Start.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class PendulumRotation : MonoBehaviour
    {
        [SerializeField]
        protected float period = 1;
        [SerializeField]
        protected Vector3 rotationFrom = Vector3.zero;
        [SerializeField]
        protected Vector3 rotationTo = Vector3.zero;
        public float Period
        {
            get { return period; }
            set
            { 
                period = value;
                onRotationValuesUpdate();
            }
        }

        public Vector3 RotationFrom
        {
            get { return rotationFrom; }
            set
            { 
                rotationFrom = value;
                onRotationValuesUpdate();
            }
        }

        public Vector3 RotationTo
        {
            get { return rotationTo; }
            set
            { 
                rotationTo = value;
                onRotationValuesUpdate();
            }
        }

        /// <summary>
        /// Caches the offset at weight 0 and the span to weight 1, e.g. From (0,0,−30) and To
        /// (0,0,30) give length (0,0,60).
        /// </summary>
        protected void onRotationValuesUpdate()
        {
            rotationStart = RotationFrom;
            rotationLength = RotationTo - RotationFrom;
        }

        public enum EWorkType { LINEAR, SIN }
        [SerializeField]
        protected EWorkType workType = EWorkType.SIN;
        
        public EWorkType WorkType
        {
            get { return workType; }
            set
            {
                workType = value;
                onRotationValuesUpdate();
            }
        }

        protected Quaternion baseRotation;
        protected Vector3 rotationStart;
        protected Vector3 rotationLength;
        protected float lifeTime = 0;

        protected void Start()
        {
            baseRotation = transform.rotation;
            onRotationValuesUpdate();
        }

        protected void Update()
        {
            lifeTime += Time.deltaTime;

            // Phase in [0, 1): with Period 2 and 5 s elapsed, 5 % 2 = 1, so the phase is 0.5.
            // Period must not be zero.
            float normalizedTime = lifeTime%Period/Period;
            float angle = getNormalizedRotation(normalizedTime);

            // Resetting to baseRotation each frame keeps the swing from accumulating; Rotate
            // applies the offset in local space.
            transform.rotation = baseRotation;
            transform.Rotate(rotationStart + rotationLength * angle);
        }

        protected virtual float getNormalizedRotation(float normalizedTime)
        {
            switch (WorkType)
            {
                case EWorkType.LINEAR:
                    // Triangle wave: phase 0.25 gives 0.5, 0.5 gives 1, and 0.75 gives 0.5.
                    if (normalizedTime < 0.5f)
                    {
                        return normalizedTime * 2.0f;
                    }
                    else
                    {
                        return 1.0f - (normalizedTime - 0.5f) * 2.0f;
                    }

                case EWorkType.SIN:
                    // Starts at 0.5, reaches 1 at phase 0.25 and 0 at 0.75, so the swing begins
                    // midway.
                    return 0.5f + Mathf.Sin(Mathf.PI * 2 * normalizedTime) / 2.0f;
            }

            // Reached only for a WorkType outside the two named values.
            return normalizedTime;
        }
    }
}
