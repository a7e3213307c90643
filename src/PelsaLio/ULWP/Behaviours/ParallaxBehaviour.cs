/*
 * Holds empty Start and Update hooks; attaching it changes no state.
 */
using UnityEngine;

namespace PelsaLio.ULWP.Behaviours
{
    public class ParallaxBehaviour : MonoBehaviour
    {
        protected void Start()
        {

        }
        protected void Update()
        {

        }
    }
}
