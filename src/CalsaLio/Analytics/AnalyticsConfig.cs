/*
 * A config asset whose serialised HBI block holds the sku that identifies the game to the
 * analytics backend, edited in the inspector.
 */
using System;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Analytics
{
    [CreateAssetMenu(fileName = "AnalyticsConfig", menuName = "CalsaLio/Analytics/AnalyticsConfig")]
    public class AnalyticsConfig : AbstractConfig
    {
        [SerializeField] private HBIConfig hbi;

        public HBIConfig HBI => hbi;
    }

    /// <summary>
    /// The game as the analytics backend knows it.
    /// </summary>
    [Serializable]
    public class HBIConfig
    {
        [SerializeField] private string sku;

        public string Sku => sku;
    }
}
