/*
 * Late-update camera behaviour that wraps scrolling x and y across the 0–1 range, so scrolling
 * continues from the opposite side.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class Loop : CameraControllerBehaviourBase
    {
        [SerializeField]
        protected bool loopX = true;
        [SerializeField]
        protected bool loopY = true;

        public override void OnLateUpdate()
        {
            Vector3 scrolling = CameraController.Scrolling;
            if (loopX)
            {
                scrolling.x = loopValue(scrolling.x);
            }
            if (loopY)
            {
                scrolling.y = loopValue(scrolling.y);
            }
            CameraController.Scrolling = scrolling;
        }

        /// <summary>
        /// Wraps by a single unit: 1.1 becomes 0.1 and −0.2 becomes 0.8, while 0 and 1 stay. A
        /// value past 2 stays above 1 and is clamped later by the controller.
        /// </summary>
        protected float loopValue(float value)
        {
            if (value > 1)
            {
                return value - 1;
            }
            else if (value < 0)
            {
                return 1 + value;
            }
            return value;
        }

    }
}
