using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    /// <summary>
    /// Shared base of the scrollers; the reset and size hooks do nothing by default.
    /// </summary>
    public abstract class ScrollerBase : MonoBehaviour, IScroller
    {
        public abstract bool IsOrthographic();

        public abstract void Scroll(Vector3 scrolling);

        public virtual void OnReset()
        {
        }

        public virtual void OnDesiredSizeChanged(int desiredWidth, int desiredHeight)
        {
        }
    }
}
