using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Text view whose mediator sets what it shows.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class HText : View
    {
        private Text text;

        public void SetText(string value) => (text == null ? text = GetComponent<Text>() : text).text = value;
    }
}
