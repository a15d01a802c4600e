using System;
using CalsaLio.Ads.API.Data;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.EditorAds {
    /// <summary>
    /// Test ad panel whose buttons take on the placement being shown.
    /// </summary>
    public class EditorAdView : View {
        [SerializeField] private EditorAdButton buttonPrefab;
        [SerializeField] private Transform      buttonsContainer;

        protected override void Awake() {
            // The test panel is for the editor only; elsewhere it removes itself as it wakes.
            if (!Application.isEditor) {
                Destroy(gameObject);
                return;
            }

            base.Awake();
            // One test button for each result an ad can end with.
            foreach (AdResult result in Enum.GetValues(typeof(AdResult))) {
                Instantiate(buttonPrefab, buttonsContainer).Result = result;
            }
        }

        public void Show(AdPlacement placement) {
            gameObject.SetActive(true);

            // This includes only active children, so inactive buttons keep the placement they had
            // before.
            EditorAdButton[] buttons = buttonsContainer.GetComponentsInChildren<EditorAdButton>();

            foreach(EditorAdButton button in buttons) {
                button.Placement = placement;
            }
        }

        public void Hide() {
            gameObject.SetActive(false);
        }
    }
}
