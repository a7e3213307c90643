using UnityEngine;

namespace PelsaLio.Common
{
    public static class NormilizedIntensityUtils
    {
        /// <summary>
        /// The map of every normalized setting: linear up to 0.5, which gives 1, squared above it,
        /// so 1 gives 4.
        /// </summary>
        public static float Get(float normValue)
        {
            if (normValue <= 0.5f)
            {
                return normValue * 2;
            }

            return Mathf.Pow(normValue * 2, 2);
        }
    }
}
