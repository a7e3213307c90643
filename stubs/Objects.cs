// Stand-in for Unity's scene objects (UnityEngine), which can't be had here: only the members that
// the project calls. PlayerLoop.cs holds the scene that they live in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// A destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once here, with OnDestroy sent during the call, while Unity
            // delays it until after the current Update loop.
            PlayerLoop.Destroy(obj);
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return PlayerLoop.Clone(original, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.Components().OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string name;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The new object joins the scene; its components wake on the next PlayerLoop.Load or Frame.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.Add(this);
        }

        public Transform transform { get; internal set; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake during AddComponent on an active object; here the new component
            // waits for the next PlayerLoop.Load or Frame.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        /// <summary>
        /// Turns by the Euler angles in degrees about the object's own axes.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// The angle is fixed at 60 degrees here, while Unity's Camera has a settable fieldOfView
        /// property.
        /// </summary>
        private const float fieldOfView = 60;

        public bool orthographic;
        public float orthographicSize = 5;

        /// <summary>
        /// The first camera of an active object in the scene.
        /// </summary>
        public static Camera main
        {
            // Unity returns the first enabled camera tagged MainCamera; this stub ignores tags and
            // returns any camera.
            get { return FindObjectOfType<Camera>(); }
        }

        /// <summary>
        /// The ray from the camera through a screen point in pixels; a perspective ray starts at
        /// the camera, an orthographic one on its plane.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            float x = position.x / Screen.width * 2 - 1;
            float y = position.y / Screen.height * 2 - 1;
            Vector3 right = transform.rotation * new Vector3(1, 0, 0);
            Vector3 up = transform.rotation * Vector3.up;
            if (orthographic)
            {
                Vector3 origin = transform.position + right * (x * orthographicSize * aspect) + up * (y * orthographicSize);
                return new Ray(origin, transform.forward);
            }
            float tan = (float)Math.Tan(fieldOfView * Mathf.PI / 360f);
            return new Ray(transform.position, transform.forward + right * (x * tan * aspect) + up * (y * tan));
        }
    }
}
