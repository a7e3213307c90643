using UnityEngine;

namespace PelsaLio.ULWP.TouchController
{
    /// <summary>
    /// Told by TouchDetector of each touch while it is registered.
    /// </summary>
    public interface ITouchListener
    {
        void OnTouchStart(Touch touch);
        void OnTouchContinues(Touch touch);
        void OnTouchFinish(Touch touch);
    }
}
