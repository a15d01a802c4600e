using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Currency
{
    /// <summary>
    /// SetIcon reads the Image component that RequireComponent puts on the same object.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class SoftCurrencyIcon : View
    {
        public void SetIcon(Sprite sprite)
        {
            var icon = GetComponent<Image>();
            icon.sprite = sprite;
        }
        
        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
