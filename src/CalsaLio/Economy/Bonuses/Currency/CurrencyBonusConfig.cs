using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// The soft currency a watched currency ad gives.
    /// </summary>
    [CreateAssetMenu(fileName = "CurrencyBonusConfig", menuName = "CalsaLio/Economy/CurrencyBonusConfig")]
    public class CurrencyBonusConfig : AbstractConfig
    {
        [SerializeField] private int amount = 50;

        public int Amount => amount;
    }
}
