/*
 * Per-provider settings: an app ID for each mobile platform and the list of placements with their
 * unit IDs. AppID follows the same platform switch as AdPlacementData.ID. The two lookups search
 * the list by placement or by unit ID.
 */
using System;
using System.Linq;
using CalsaLio.Ads.API.Data;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs {
    [Serializable]
    public class AdsProviderConfig {
        [SerializeField] private string         androidAppID;
        [SerializeField] private string         iOSAppID;
        [SerializeField] private AdPlacementData[] placements;

        public string AppID {
            get {
                switch(Application.platform) {
                    case RuntimePlatform.Android: return androidAppID;
                    case RuntimePlatform.IPhonePlayer: return iOSAppID;
                    default: return string.Empty;
                }
            }
        }

        public AdPlacementData[] Placements => placements;
        
        public AdPlacementData GetAdPlacementData(AdPlacement placement) {
            // Returns the first match, so a duplicated placement resolves to its earliest entry,
            // and null when none is listed.
            return placements.FirstOrDefault(data => data.Placement == placement);
        }

        /// <summary>
        /// ID depends on the running platform. Off Android and iOS every ID is empty, so a lookup
        /// with an empty string returns the first entry.
        /// </summary>
        public AdPlacementData GetAdPlacementData(string adUnitID) {
            return placements.FirstOrDefault(data => data.ID == adUnitID);
        }
    }
}
