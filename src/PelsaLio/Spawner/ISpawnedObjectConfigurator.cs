using UnityEngine;

namespace PelsaLio.Spawner
{
    /// <summary>
    /// Sets up each object that the ObjectSpawner on the same GameObject makes.
    /// </summary>
    public interface ISpawnedObjectConfigurator
    {
        void Configure(GameObject spawnedObject);
    }
}
