using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    /// <summary>
    /// Turns the final scrolling, 0 to 1 on each axis, into the camera's pose.
    /// </summary>
    public interface IScroller
    {
        bool IsOrthographic();
        void Scroll(Vector3 scrolling);
        void OnReset();
        void OnDesiredSizeChanged(int desiredWidth, int desiredHeight);
    }
}
