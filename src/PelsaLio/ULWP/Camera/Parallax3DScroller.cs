using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    /// <summary>
    /// Moves the perspective camera in XY about its start position and keeps it aimed at lookAt,
    /// so near layers shift more than far ones.
    /// </summary>
    public class Parallax3DScroller : ScrollerBase
    {
        public Transform lookAt;
        [SerializeField]
        protected Vector2 scrollSize = Vector2.zero;

        public override bool IsOrthographic()
        {
            return false;
        }

        public override void Scroll(Vector3 scrolling)
        {
            Transform cameraTransform = CameraController.MainCamera.transform;
            Vector3 position = CameraController.CameraStartPosition;
            // Scrolling 0.75 with size 4 moves 1 unit right, as OrtographicScroller's SIZE mode.
            position.x += (scrolling.x - 0.5f) * scrollSize.x;
            position.y += (scrolling.y - 0.5f) * scrollSize.y;
            cameraTransform.position = position;
            if (lookAt != null)
            {
                cameraTransform.LookAt(lookAt.position, Vector3.up);
            }
        }
    }
}
