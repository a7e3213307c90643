/*
 * Camera behaviour that eases the shared scrolling value toward a target derived from the gravity
 * vector. When the device has no gyroscope, it hands over to the scene's Accelerometer behaviour.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class Gyro : CameraControllerBehaviourBase
    {
        protected Vector3 desiredScrolling = new Vector3(0.5f, 0.5f, 0.5f);
        [SerializeField]
        protected float scrollingLerp= 10;
        [SerializeField]
        protected bool scrollX= true;
        [SerializeField]
        protected bool scrollY = true;

        public override void OnUpdate()
        {
            Vector3 gravity = Input.gyro.gravity.normalized;
            if (scrollX)
            {
                // The signed power 0.6 enlarges small tilts: gravity.x 0.25 gives 0.25^0.6 ≈
                // 0.435, so x ≈ 0.72 instead of 0.625; ±1 still maps to 1 and 0.
                desiredScrolling.x = 0.5f + Mathf.Sign(gravity.x) * Mathf.Pow(Mathf.Abs(gravity.x), 0.6f) / 2.0f;
            }
            if (scrollY)
            {
                desiredScrolling.y= 0.5f + Mathf.Sign(gravity.y) * Mathf.Pow(Mathf.Abs(gravity.y), 0.6f) / 2.0f;
            }
            
            CameraController.Scrolling = Vector3.Lerp(CameraController.Scrolling, desiredScrolling, scrollingLerp * Time.deltaTime);
        }
        
        
		public override void OnRegister()
        {
            if (!Input.gyro.enabled)
            {
                Input.gyro.enabled = true;
                // About 30 updates per second; set only when this call enables the gyro.
                Input.gyro.updateInterval = 0.033f;
            }

            if (!SystemInfo.supportsGyroscope)
            {
                // FindObjectOfType may return null, which RegisterBehaviour ignores; an
                // Accelerometer already registered by its own Start is not added twice.
                CameraController.UnregisterBehaviour(this);
                CameraController.RegisterBehaviour(FindObjectOfType<Accelerometer>());
            }
        }
    }
}
