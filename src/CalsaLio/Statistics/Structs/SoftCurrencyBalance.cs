using System;

namespace CalsaLio.Statistics.Structs
{
    /// <summary>
    /// Soft currency added and spent in all.
    /// </summary>
    [Serializable]
    public struct SoftCurrencyBalance
    {
        public int added;
        public int spent;
    }
}
