using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Root
{
    /// <summary>
    /// The colours and the font the game's interface is drawn with.
    /// </summary>
    [CreateAssetMenu(fileName = "UIThemeConfig", menuName = "CalsaLio/UIThemeConfig")]
    public class UIThemeConfig : AbstractConfig
    {
        [SerializeField] private List<Color> colors = new List<Color>();
        [SerializeField] private Font font;

        public List<Color> Colors => colors;
        public Font Font => font;
    }
}
