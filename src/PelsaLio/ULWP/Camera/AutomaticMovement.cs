/*
 * Drifts the shared scrolling value at a constant speed scaled by
 * CameraController.AutomaticMovementSpeedRatio. With changeDirection set, each axis bounces at 0
 * and 1 by flipping its speed and snapping to the edge. Without it, the value runs past the range
 * and the controller clamps it in LateUpdate, unless a Loop behaviour wraps it first.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class AutomaticMovement : CameraControllerBehaviourBase
    {
        [SerializeField]
        protected Vector2 speed;
        [SerializeField]
        protected bool changeDirection;

        public bool ChangeDirection
        {
            get { return changeDirection; }
            set
            {
                changeDirection = value;
            }
        }

        public override void OnUpdate()
        {
            Vector3 nextScrolling = CameraController.Scrolling;
            // Example: x 0.98, speed.x 0.5, ratio 1 and 0.1 s give 1.03, which the bounce below
            // snaps to 1, setting speed.x to −0.5.
            nextScrolling += (Vector3)(Time.deltaTime * speed * CameraController.AutomaticMovementSpeedRatio);

            if (changeDirection)
            {
                if (nextScrolling.x >= 1 || nextScrolling.x <= 0)
                {
                    speed.x *= -1;
                    // Values at or above 1 snap to 1, so exactly 1 keeps its value, and anything at
                    // or below 0 snaps to 0.
                    if (nextScrolling.x >= 1)
                    {
                        nextScrolling.x = 1;
                    }
                    else
                    {
                        nextScrolling.x = 0;
                    }
                }
            }

            if (changeDirection)
            {
                // Same bounce rule for y; the flipped sign persists across frames, so motion
                // continues in reverse until the opposite edge.
                if (nextScrolling.y >= 1 || nextScrolling.y <= 0)
                {
                    speed.y *= -1;
                    if (nextScrolling.y >= 1)
                    {
                        nextScrolling.y = 1;
                    }
                    else
                    {
                        nextScrolling.y = 0;
                    }
                }
            }
            
            CameraController.Scrolling = nextScrolling;
        }
    }
}
