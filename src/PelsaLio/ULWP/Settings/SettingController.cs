using System.Collections.Generic;
using UnityEngine;

namespace PelsaLio.ULWP.Settings
{
    /// <summary>
    /// Receives the wallpaper setting stored under key; ChangeSetting hands a new value to every
    /// controller registered under that key.
    /// </summary>
    public abstract class SettingController<T> : MonoBehaviour
    {
        [SerializeField]
        protected string key;

        protected static List<SettingController<T>> controllers = new List<SettingController<T>>();

        public static void RegisterController(SettingController<T> controller)
        {
            if (!controllers.Contains(controller))
            {
                controllers.Add(controller);
            }
        }

        public static void UnregisterController(SettingController<T> controller)
        {
            controllers.Remove(controller);
        }

        /// <summary>
        /// Called by the settings screen when the user changes the value of key.
        /// </summary>
        public static void ChangeSetting(string key, T value)
        {
            foreach (SettingController<T> controller in controllers.ToArray())
            {
                if (controller.key == key)
                {
                    controller.OnSettingChange(key, value);
                }
            }
        }

        public abstract void OnSettingChange(string key, T value);

        /// <summary>
        /// Only registers; subclasses set up what OnSettingChange needs after calling it.
        /// </summary>
        protected void Awake()
        {
            RegisterController(this);
        }

        protected void OnDestroy()
        {
            UnregisterController(this);
        }
    }
}
