/*
 * Destroys its object once more than lifeTime seconds have passed, e.g. with the default 1 s on
 * the first frame past 1.0 s.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class LifeTime : MonoBehaviour
    {
        protected float timePassed = 0;
        [SerializeField]
        protected float lifeTime = 1;
        protected void Update()
        {
            timePassed += Time.deltaTime;
            if (timePassed > lifeTime)
            {
                Destroy(gameObject);
            }
        }
    }
}
