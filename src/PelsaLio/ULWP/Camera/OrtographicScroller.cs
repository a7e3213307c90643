/*
 * Scroller that moves the orthographic camera in x and y from the 0–1 scrolling value, keeping z.
 * BOUNDS mode spreads 0–1 across a box centred on the camera's start position; SIZE mode offsets
 * the start position by up to half of scrollSize each way. With useBounds set, the result is
 * pulled into the box, whose size is recomputed on start, on reset and on desired-size changes.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class OrtographicScroller : ScrollerBase
    {
        [SerializeField]
        protected Transform leftBottomCorner;
        [SerializeField]
        protected Transform rightTopCorner;

        protected Bounds bounds;
        [SerializeField]
        protected bool useBounds = true;

        public enum EScrollingArea
        {
            BOUNDS,
            SIZE
        }

        [SerializeField]
        protected EScrollingArea scrollingArea;
        [SerializeField]
        protected float offsetLerp = 10;
        [SerializeField]
        protected Vector2 scrollSize = Vector2.zero;

        public override bool IsOrthographic()
        {
            return true;
        }

        public override void Scroll(Vector3 scrolling)
        {
            Vector3 position = CameraController.MainCamera.transform.position;

            if (scrollingArea == EScrollingArea.BOUNDS)
            {
                // Scrolling 0 gives the box's low edge and 1 its high edge; the box is computed
                // only when useBounds is true.
                position.x = bounds.min.x + bounds.size.x * scrolling.x;
                position.y = bounds.min.y + bounds.size.y * scrolling.y;
            }
            else if (scrollingArea == EScrollingArea.SIZE)
            {
                float dx = scrolling.x - 0.5f;
                float dy = scrolling.y - 0.5f;
                // Example: scrollSize.x 10 and scrolling 0.75 place the camera 2.5 units right of
                // its start x.
                position.x = CameraController.CameraStartPosition.x + dx * scrollSize.x;
                position.y = CameraController.CameraStartPosition.y + dy * scrollSize.y;
            }
            if (useBounds)
            {
                if (!bounds.Contains(position))
                {
                    // ClosestPoint clamps each axis onto the box.
                    position = bounds.ClosestPoint(position);
                }
            }

            CameraController.MainCamera.transform.position = position;
        }

        public void Start()
        {
            UpdateBounds();            
        }

        protected void UpdateBounds()
        {
            if (useBounds)
            {
                UnityEngine.Camera camera = CameraController.MainCamera;
                float orthographicSize = camera.orthographicSize;
                float screenAspectRatio = (float)Screen.width / Screen.height;
                float orthosizeX = orthographicSize * 2.0f * screenAspectRatio;
                float orthosizeY = orthographicSize * 2.0f;

                // The box is the corners' span minus the visible area, so the view's edges stay
                // between the corners. Example: orthographic size 5 and aspect 0.5 show 5 × 10
                // units, so a 20 × 30 span leaves a 15 × 20 box.
                bounds = new Bounds(
                    CameraController.CameraStartPosition,
                    rightTopCorner.transform.position - leftBottomCorner.transform.position - new Vector3(orthosizeX, orthosizeY, 0)
                    );
            }
        }

        /// <summary>
        /// A reset follows changes such as a new orthographic size from
        /// OrthographicCameraParameters, so the box is rebuilt for it.
        /// </summary>
        public override void OnReset()
        {
            UpdateBounds();
        }

        public override void OnDesiredSizeChanged(int desiredWidth, int desiredHeight)
        {
            UpdateBounds();
        }
    }
}
