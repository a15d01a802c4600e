using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Root
{
    /// <summary>
    /// A text written in the theme's font.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class UIFont : View
    {
        public void SetFont(Font font) => GetComponent<Text>().font = font;
    }
}
