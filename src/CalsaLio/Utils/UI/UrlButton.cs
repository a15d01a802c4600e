using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Utils.UI
{
    /// <summary>
    /// Button that opens its link.
    /// </summary>
    public class UrlButton : HButton
    {
        [SerializeField] private string url;

        public override void TriggerClick()
        {
            Application.OpenURL(url);
            base.TriggerClick();
        }
    }
}
