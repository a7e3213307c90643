/*
 * Camera behaviour that steers the shared scrolling value from device tilt. Each update maps
 * normalized acceleration to a 0–1 target on every enabled axis and eases
 * CameraController.Scrolling toward it.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class Accelerometer : CameraControllerBehaviourBase
    {
        protected Vector3 desiredScrolling = new Vector3(0.5f, 0.5f, 0.5f);
        [SerializeField]
        protected float scrollingLerp= 5;
        [SerializeField]
        protected bool scrollX= true;
        [SerializeField]
        protected bool scrollY = true;


		public override void OnUpdate()
        {
            Vector3 acceleration = Input.acceleration.normalized;
            if (scrollX)
            {
                // Maps x in [−1, 1] to [0, 1].
                desiredScrolling.x = 0.5f + acceleration.x / 2.0f;
            }
            if (scrollY)
            {
                // Shifted so that y = −0.5 gives the centre 0.5 and y = −1 gives 0.25; anything
                // above 0.5 would pass 1 and is capped.
                desiredScrolling.y = 0.5f + (acceleration.y + 0.5f) / 2.0f;
                if (desiredScrolling.y > 1f)
                    desiredScrolling.y = 1f;

            }
            
            // A lerp factor of 5 × 0.02 s = 0.1 moves a tenth of the way per frame.
            CameraController.Scrolling = Vector3.Lerp(CameraController.Scrolling, desiredScrolling, scrollingLerp * Time.deltaTime);

        }

        public override void OnRegister()
        {
            if (!Input.gyro.enabled)
            {
                Input.gyro.enabled = true;
            }
        }
    }
}
