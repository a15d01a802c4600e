/*
 * Wipes every stored player pref but keeps the ads-enabled flag: it is read before DeleteAll and
 * written back afterwards.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Settings.ClearData
{
    public class ClearPrefsCommand : HCommand
    {
        [Inject] private IAdsEnabledModel adsEnabledModel;

        public override void Execute()
        {
            bool areAdsEnabled = adsEnabledModel.AreAdsEnabled;
            HPlayerPrefs.DeleteAll();
            adsEnabledModel.EnableAds(areAdsEnabled);
        }
    }
}
