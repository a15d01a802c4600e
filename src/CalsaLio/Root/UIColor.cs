using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Root
{
    /// <summary>
    /// A graphic coloured with one of the theme's colours.
    /// </summary>
    [RequireComponent(typeof(Graphic))]
    public class UIColor : View
    {
        [SerializeField] private int colorIndex;

        public int ColorIndex => colorIndex;

        public void SetColor(Color color) => GetComponent<Graphic>().color = color;
    }
}
