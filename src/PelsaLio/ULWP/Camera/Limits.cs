/*
 * Late-update camera behaviour that clamps the shared scrolling x and/or y to [min, max], e.g.
 * xMin 0.2 and xMax 0.8 turn 0.9 into 0.8. It runs in registration order among the other late
 * behaviours, before the controller's own 0–1 clamp.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class Limits : CameraControllerBehaviourBase
    {
        [SerializeField]
        protected bool limitX;
        [SerializeField]
        protected bool limitY;
		[SerializeField, Range(0.0f, 1.0f)]
		protected float xMin;
		[SerializeField, Range(0.0f, 1.0f)]
		protected float yMin;
		[SerializeField, Range(0.0f, 1.0f)]
        protected float xMax = 1.0f;
		[SerializeField, Range(0.0f, 1.0f)]
		protected float yMax = 1.0f;

        public override void OnLateUpdate()
        {
            Vector3 scrolling = CameraController.Scrolling;
            if (limitX)
            {
                scrolling.x = Mathf.Clamp(scrolling.x, xMin, xMax);
            }
            if (limitY)
            {
                scrolling.y = Mathf.Clamp(scrolling.y, yMin, yMax);
            }
            CameraController.Scrolling = scrolling;
        }

    }
}
