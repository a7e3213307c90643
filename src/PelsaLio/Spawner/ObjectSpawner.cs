using UnityEngine;

namespace PelsaLio.Spawner
{
    /// <summary>
    /// Every interval seconds makes a copy of prefab at its own position and hands it to the
    /// configurators on its own GameObject.
    /// </summary>
    public class ObjectSpawner : MonoBehaviour
    {
        [SerializeField]
        protected GameObject prefab;
        [SerializeField]
        protected float interval = 1;
        protected float timePassed = 0;

        protected void Update()
        {
            timePassed += Time.deltaTime;
            if (timePassed >= interval)
            {
                timePassed -= interval;
                GameObject spawned = Instantiate(prefab, transform.position, prefab.transform.rotation);
                foreach (ISpawnedObjectConfigurator configurator in GetComponents<ISpawnedObjectConfigurator>())
                {
                    configurator.Configure(spawned);
                }
            }
        }
    }
}
