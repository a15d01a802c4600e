/*
 * Serialized pairing of a placement with its ad unit IDs for Android and iOS. ID picks the entry
 * for the running platform and returns an empty string anywhere else, including the Unity editor,
 * whose platform value is neither of the two.
 */
using System;
using CalsaLio.Ads.API.Data;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs {
    [Serializable]
    public class AdPlacementData {
        [SerializeField] private AdPlacement placement;
        [SerializeField] private string      androidID;
        [SerializeField] private string      iOSID;

        public AdPlacement Placement => placement;

        public string ID {
            get {
                switch(Application.platform) {
                    case RuntimePlatform.Android: return androidID;
                    case RuntimePlatform.IPhonePlayer: return iOSID;
                    default: return string.Empty;
                }
            }
        }
    }
}
