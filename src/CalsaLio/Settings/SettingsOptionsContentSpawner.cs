/*
 * At Start, builds the settings option list under this transform. It adds three toggle rows, for
 * sound, music and ad personalization, in that order, with a separator instance between each pair
 * of rows.
 */
using CalsaLio.GDPR.API.Windows;
using UnityEngine;

namespace CalsaLio.Settings
{
    public class SettingsOptionsContentSpawner : MonoBehaviour
    {
        [SerializeField] private ToggleOption toggleOptionPrefab;
        [SerializeField] private SettingOptionBase separator;
        [SerializeField] private Sprite soundSprite;
        [SerializeField] private Sprite musicSprite;
        [SerializeField] private Sprite adsConsentSprite;

        private void Start()
        {
            // Init adds the given toggle component to the row, so the type argument decides which
            // setting the row controls.
            Instantiate(toggleOptionPrefab, transform)
                .Init<SfxToggle>(soundSprite, "SOUND");
			
            Instantiate(separator, transform);
                
            Instantiate(toggleOptionPrefab, transform)
                .Init<MusicToggle>(musicSprite, "MUSIC");

            Instantiate(separator, transform);
			
            Instantiate(toggleOptionPrefab, transform)
                .Init<AdsConsentToggle>(adsConsentSprite, "Personalize Ads");
        }
    }
}
