/*
 * A test button that carries a placement and an ad result. Setting Result also writes the result's
 * name into the button's label.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Ads.Implementation.EditorAds {
    public class EditorAdButton : HButton {
        [SerializeField] private Text resultName;

        private AdResult result;

        public AdPlacement Placement { get; set; }

        public AdResult Result {
            get => result;
            set {
                result = value;
                resultName.text = result.ToString();
            }
        }
    }
}
