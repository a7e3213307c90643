using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    /// <summary>
    /// Shared base; registers itself in Start unless autoRegister is cleared, unregisters when
    /// destroyed, and every hook does nothing by default.
    /// </summary>
    public class CameraControllerBehaviourBase: MonoBehaviour, ICameraControllerBehaviour
    {
        [SerializeField]
        protected bool autoRegister= true;

        /// <summary>
        /// Registering in Start, not Awake, lets the controller's Awake set the camera start pose
        /// first.
        /// </summary>
        protected virtual void Start()
        {
            if (autoRegister)
            {
                CameraController.RegisterBehaviour(this);
            }
        }

        protected virtual void OnDestroy()
        {
            CameraController.UnregisterBehaviour(this);
        }

        public virtual void OnDesiredSizeChanged(int desiredWidth, int desiredHeight)
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnUnregister()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnLateUpdate()
        {
        }

        public virtual void OnReset()
        {
        }


    }
}
