// Stand-in for Unity's player loop, which can't be had here: it holds the scene, wakes its
// components and runs their message methods frame by frame, as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly List<GameObject> scene = new List<GameObject>();

        internal static void Add(GameObject gameObject)
        {
            scene.Add(gameObject);
        }

        internal static void Remove(GameObject gameObject)
        {
            scene.Remove(gameObject);
        }

        /// <summary>
        /// The components of the scene's active objects, in the order they were made; each is
        /// checked as it is reached, so one destroyed or turned off earlier in a pass is skipped.
        /// </summary>
        internal static IEnumerable<Component> Components()
        {
            return scene.ToArray().SelectMany(go => go.components.ToArray()).Where(c => c != null && c.gameObject.activeSelf);
        }

        /// <summary>
        /// Sets a field as a loaded scene does, whatever its access.
        /// </summary>
        public static void SetField(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, members);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>
        /// Calls Awake once on each component of the scene's active objects that has not woken.
        /// </summary>
        public static void Load()
        {
            foreach (Component component in Components().Where(c => !c.awoken))
            {
                component.awoken = true;
                send(component, "Awake");
            }
        }

        /// <summary>
        /// One frame: wakes what is new, then Start once before the first Update, then Update and
        /// LateUpdate on every active component.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Load();
            foreach (Component component in Components().Where(c => !c.started))
            {
                component.started = true;
                send(component, "Start");
            }
            foreach (string message in new[] { "Update", "LateUpdate" })
            {
                foreach (Component component in Components().Where(c => c.started))
                {
                    send(component, message);
                }
            }
        }

        /// <summary>
        /// Destroys every object in the scene.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in scene.ToArray())
            {
                Destroy(gameObject);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject gameObject = obj as GameObject;
            Component[] gone = gameObject != null ? gameObject.components.ToArray() : new[] { (Component)obj };
            if (gameObject != null)
            {
                gameObject.destroyed = true;
                scene.Remove(gameObject);
            }
            foreach (Component component in gone)
            {
                component.gameObject.components.Remove(component);
                if (component.awoken && !component.destroyed)
                {
                    send(component, "OnDestroy");
                }
                component.destroyed = true;
            }
        }

        /// <summary>
        /// Copies the object with its components' field values into the scene and wakes the copy;
        /// fields that point into the original point into the copy.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name);
            var copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance) { { original, clone } };
            clone.components.Clear();
            foreach (Component component in original.components)
            {
                Component copy = (Component)component.Copy();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                clone.components.Add(copy);
                copies.Add(component, copy);
            }
            clone.transform = (Transform)copies[original.transform];
            foreach (Component copy in clone.components)
            {
                for (Type type = copy.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(members))
                    {
                        Object value = field.GetValue(copy) as Object;
                        if (value is not null && copies.ContainsKey(value))
                        {
                            field.SetValue(copy, copies[value]);
                        }
                    }
                }
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.activeSelf)
            {
                foreach (Component copy in clone.components.ToArray())
                {
                    copy.awoken = true;
                    send(copy, "Awake");
                }
            }
            return clone;
        }

        /// <summary>
        /// Calls the message method of that name, whatever its access, declared on the most
        /// derived class that has one.
        /// </summary>
        private static void send(Component component, string message)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, members, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
