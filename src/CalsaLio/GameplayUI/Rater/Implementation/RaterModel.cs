/*
 * Rates the game by opening its Google Play store page, built from the store's base address plus
 * the application identifier.
 */
using CalsaLio.GameplayUI.Rater.API;
using UnityEngine;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    public class RaterModel : IRaterModel
    {
        private const string STORE_PAGE = "https://play.google.com/store/apps/details?id=";

        public void Rate() => Application.OpenURL(STORE_PAGE + Application.identifier);
    }
}
