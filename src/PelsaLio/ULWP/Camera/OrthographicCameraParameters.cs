/*
 * Camera behaviour that picks orthographic size and start position for portrait or landscape. On
 * registration, and whenever Screen.width changes, it compares width with height and writes the
 * matching size and start position. It then calls CameraController.ResetAll, which moves the
 * camera there, recentres scrolling and lets the scroller recompute its bounds.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class OrthographicCameraParameters : CameraControllerBehaviourBase
    {
        [SerializeField]
        protected Transform portraitStartPosition;
        [SerializeField]
        protected Transform landscapeStartPosition;

        [SerializeField]
        protected float portraitCameraSize = 10;
        [SerializeField]
        protected float landscapeCameraSize = 5;

        protected int screenWidth;
        protected int screenHeight;
        
        public override void OnRegister()
        {
            onScreenUpdate();
        }

        protected void onScreenUpdate()
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            // A square screen counts as portrait.
            if (screenHeight >= screenWidth)
            {
                apply(portraitStartPosition, portraitCameraSize);
            }
            else
            {
                apply(landscapeStartPosition, landscapeCameraSize);
            }
        }

        public override void OnUpdate()
        {
            // A rotation that swaps width and height is caught here; a change to height alone is
            // not.
            if (Screen.width != screenWidth)
            {
                onScreenUpdate();
            }
        }

        protected void apply(Transform position, float size)
        {
            UnityEngine.Camera camera = CameraController.MainCamera;
            camera.orthographicSize = size;
            // Only the position changes; the start rotation captured by CameraController stays.
            CameraController.CameraStartPosition = position.position;
            CameraController.ResetAll();
        }
    }
}
