/*
 * Holds the serialized list of retention bonuses and the shared wait, and turns each entry into
 * bonus data on request.
 */
using System;
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// The retention bonuses in the order they are given, and the wait before each.
    /// </summary>
    [CreateAssetMenu(fileName = "RetentionBonusConfig", menuName = "CalsaLio/Economy/RetentionBonusConfig")]
    public class RetentionBonusConfig : AbstractConfig
    {
        /// <summary>
        /// 86400 seconds is one day, the default wait between bonuses.
        /// </summary>
        [SerializeField] private int secondsBetweenBonuses = 86400;
        [SerializeField] private List<Bonus> bonuses = new List<Bonus>();

        public int SecondsBetweenBonuses => secondsBetweenBonuses;
        public int Count => bonuses.Count;

        public IBonusData GetBonus(int index)
        {
            // An index at or past the end gives null, which the model reads as no bonus left.
            if (index >= bonuses.Count) return null;
            var bonus = bonuses[index];
            // An Item entry keeps only its item; any other kind becomes soft currency with the
            // entry's amount.
            return bonus.kind == BonusKind.Item ? (IBonusData)new ItemBonusData(bonus.item) : new SoftCurrencyBonusData(bonus.amount);
        }

        [Serializable]
        private class Bonus
        {
            public BonusKind kind;
            public int amount;
            public CustomizationID item;
        }
    }
}
