/*
 * Static hub for the wallpaper camera. Camera behaviours register in a shared list; Update runs
 * their OnUpdate and LateUpdate their OnLateUpdate. After that, the shared Scrolling vector is
 * clamped to 0–1 per axis and handed to the active scroller, which moves the camera. Scrolling
 * starts and resets at (0.5, 0.5, 0.5). ResetAll restores the camera's start pose, recentres
 * scrolling and lets each behaviour and the scroller reset; resize events from LiveWallpaper are
 * forwarded the same way. The instance set in Awake supplies the default scroller.
 */
using System.Collections.Generic;
using LostPolygon.uLiveWallpaper;
using PelsaLio.Common;
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class CameraController : MonoBehaviour
    {
        public static CameraController Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Used until Scroller is assigned; it is read through instance, so the getter needs Awake
        /// to have run.
        /// </summary>
        [SerializeField]
        protected ScrollerBase defaultScroller;

        protected static IScroller scroller;
        protected static UnityEngine.Camera _camera;
        protected static float scrollingSensitivityNormalized = 0.5f;
        protected static float automaticMovementSpeedRatioNormalized = 0.5f;

        public static float ScrollingSensitivityNormalized
        {
            protected get { return scrollingSensitivityNormalized; }
            // Clamped on write, e.g. 1.4 stores 1; the raw value is readable only by subclasses.
            set { scrollingSensitivityNormalized = Mathf.Clamp(value, 0f, 1f); }
        }

        public static float ScrollingSensitivity
        {
            // Public form read by behaviours such as OffsetMomentum, derived from the clamped
            // value.
            get { return NormilizedIntensityUtils.Get(ScrollingSensitivityNormalized); }
        }

        public static float AutomaticMovementSpeedRatioNormalized
        {
            protected get { return automaticMovementSpeedRatioNormalized; }
            set { automaticMovementSpeedRatioNormalized = Mathf.Clamp(value, 0f, 1f); }
        }

        public static float AutomaticMovementSpeedRatio
        {
            get { return NormilizedIntensityUtils.Get(AutomaticMovementSpeedRatioNormalized); }
        }
        
        
        public static IScroller Scroller
        {
            get
            {
                if (scroller == null)
                {
                    scroller = instance.defaultScroller;
                }
                return scroller;
            }

            // Assigning switches the main camera's projection to match the scroller and resets
            // everything, so the new scroller starts from the start pose and centred scrolling.
            set
            {
                scroller = value;
                MainCamera.orthographic = scroller.IsOrthographic();
                ResetAll();
            }
        }

        protected static Vector3 scrolling = new Vector3(0.5f, 0.5f, 0.5f);

        public static Vector3 Scrolling
        {
            get { return scrolling; }
            set { scrolling = value; }
        }
        protected static void ResetScrolling()
        {
            Scrolling = new Vector3(0.5f, 0.5f, 0.5f);
        }
        
        protected static List<ICameraControllerBehaviour> behaviours = new List<ICameraControllerBehaviour>();
        public static List<ICameraControllerBehaviour> Behaviours
        {
            get { return behaviours; }
        }

        /// <summary>
        /// Ignores null and duplicates; OnRegister runs after the behaviour is in the list, so it
        /// may unregister itself, as Gyro does.
        /// </summary>
        public static void RegisterBehaviour(ICameraControllerBehaviour behaviour)
        {
            if (behaviour == null)
            {
                return;
            }

			// Registering or unregistering from inside OnUpdate, OnLateUpdate or OnReset would
			// change the list while a foreach walks it, which throws InvalidOperationException.
			if (!Behaviours.Contains(behaviour))
            {
                Behaviours.Add(behaviour);
                behaviour.OnRegister();
            }
        }

        public static void UnregisterBehaviour(ICameraControllerBehaviour behaviour)
        {
            if (behaviour == null)
            {
                return;
            }

			if (Behaviours.Contains(behaviour))
            {
                Behaviours.Remove(behaviour);
                behaviour.OnUnregister();
            }
        }


        /// <summary>
        /// Cached lazily; Unity's null check also treats a destroyed camera as null, so the next
        /// read fetches Camera.main again.
        /// </summary>
        public static UnityEngine.Camera MainCamera
        {
            get
            {
                if (_camera == null)
                {
                    _camera = UnityEngine.Camera.main;
                }
                return _camera;
            }

            set { _camera = value; }
        }

        /// <summary>
        /// Captured from the main camera in Awake; OrthographicCameraParameters overwrites the
        /// position before calling ResetAll.
        /// </summary>
        public static Vector3 CameraStartPosition
        {
            get;
            set;
        }

        public static Quaternion CameraStartRotation
        {
            get;
            set;
        }


        protected static void SetCameraStartPosition(Transform t)
        {
            CameraStartPosition = t.position;
            CameraStartRotation = t.rotation;
        }

        protected static void ResetCamera()

        {
            MainCamera.transform.position = CameraStartPosition;
            MainCamera.transform.rotation = CameraStartRotation;
        }

        /// <summary>
        /// Order: camera pose, then scrolling, then behaviours, then the scroller, so the
        /// scroller's OnReset sees the restored start values.
        /// </summary>
        public static void ResetAll()
        {
            ResetCamera();
            ResetScrolling();
            foreach (ICameraControllerBehaviour behaviour in Behaviours)
            {
                behaviour.OnReset();
            }
            Scroller.OnReset();
        }

        protected static CameraController instance;

        protected void Awake()
        {
            // A later Awake on another controller replaces instance.
            instance = this;
            // Removed in OnDestroy so the static event doesn't keep calling a destroyed
            // controller.
            LiveWallpaper.DesiredSizeChanged += OnDesiredSizeChanged;
            SetCameraStartPosition(MainCamera.transform);
        }

        protected void OnDestroy()
        {
            LiveWallpaper.DesiredSizeChanged -= OnDesiredSizeChanged;
        }

        protected void OnDesiredSizeChanged(int desiredWidth, int desiredHeight)
        {
            foreach (ICameraControllerBehaviour behaviour in Behaviours)
            {
                behaviour.OnDesiredSizeChanged(desiredWidth, desiredHeight);
            }
            Scroller.OnDesiredSizeChanged(desiredWidth, desiredHeight);
        }

        protected static void CheckScrollingValues()
        {
            Vector3 tScrolling = Scrolling;
            tScrolling.x = Mathf.Clamp(tScrolling.x, 0, 1);
            tScrolling.y = Mathf.Clamp(tScrolling.y, 0, 1);
            tScrolling.z = Mathf.Clamp(tScrolling.z, 0, 1);
            Scrolling = tScrolling;
        }

        protected void Update()
        {
            foreach (ICameraControllerBehaviour behaviour in Behaviours)
            {
                behaviour.OnUpdate();
            }
        }
        protected void LateUpdate()
        {
            foreach (ICameraControllerBehaviour behaviour in Behaviours)
            {
                behaviour.OnLateUpdate();
            }
            // Clamping after the behaviours lets Loop wrap values before they are clipped; without
            // Loop, 1.2 becomes 1.
            CheckScrollingValues();
            Scroller.Scroll(Scrolling);
        }
    }
}
