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
            // Destroys its own object as soon as it wakes, so Show and Hide find no live object
            // after that.
            Destroy(gameObject);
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
