using System;
using Random = UnityEngine.Random;

namespace CalsaLio.Utils.MinMaxRange
{
    /// <summary>
    /// An int range; random values include min and leave out max, so it can draw array indexes.
    /// </summary>
    [Serializable]
    public class MinMaxInt
    {
        public int min;
        public int max;

        public MinMaxInt(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        public int GetRandomValue() => Random.Range(min, max);
    }
}
