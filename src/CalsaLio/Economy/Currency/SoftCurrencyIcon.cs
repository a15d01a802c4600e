/*
 * View that sets the sprite on the Image component it requires, or hides itself by deactivating
 * its GameObject.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Currency
{
    [RequireComponent(typeof(Image))]
    public class SoftCurrencyIcon : View
    {
        public void SetIcon(Sprite sprite)
        {
            GetComponent<Image>().sprite = sprite;
        }
        
        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
