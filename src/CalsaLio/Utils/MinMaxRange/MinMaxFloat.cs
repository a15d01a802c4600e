using System;
using Random = UnityEngine.Random;

namespace CalsaLio.Utils.MinMaxRange
{
    /// <summary>
    /// A float range; random values include both ends.
    /// </summary>
    [Serializable]
    public class MinMaxFloat
    {
        public float min;
        public float max;

        public MinMaxFloat(float min, float max)
        {
            this.min = min;
            this.max = max;
        }

        public float GetRandomValue() => Random.Range(min, max);
    }
}
