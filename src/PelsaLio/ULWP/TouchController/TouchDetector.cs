/*
 * Hands each touch in Input.touches, on every Update, to all listeners in one static list, and
 * picks the callback by phase: Began starts a touch, Moved and Stationary continue it, and Ended
 * and Canceled finish it. Listeners join and leave through the static methods, and they hear
 * touches only while a TouchDetector runs in the scene.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PelsaLio.ULWP.TouchController
{
    /// <summary>
    /// Reads the touch screen each frame and hands every touch to the registered listeners by its
    /// phase.
    /// </summary>
    public class TouchDetector : MonoBehaviour
    {
        protected static List<ITouchListener> listeners = new List<ITouchListener>();

        /// <summary>
        /// Ignores null and duplicates.
        /// </summary>
        public static void RegisterListener(ITouchListener listener)
        {
            if (listener != null && !listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        public static void UnregisterListener(ITouchListener listener)
        {
            listeners.Remove(listener);
        }

        protected void Update()
        {
            foreach (Touch touch in Input.touches)
            {
                // The loop runs over a copy, so a listener that registers or unregisters inside
                // its callback does not break the iteration; the change takes effect from the next
                // touch.
                foreach (ITouchListener listener in listeners.ToArray())
                {
                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            listener.OnTouchStart(touch);
                            break;
                        case TouchPhase.Moved:
                        case TouchPhase.Stationary:
                            listener.OnTouchContinues(touch);
                            break;
                        case TouchPhase.Ended:
                        case TouchPhase.Canceled:
                            listener.OnTouchFinish(touch);
                            break;
                    }
                }
            }
        }
    }
}
