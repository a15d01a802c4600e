/*
 * A settings row whose behavior is attached at runtime. Init adds a toggle component of type T to
 * the toggle object and sets the row's icon and label text.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings
{
    public class ToggleOption : SettingOptionBase
    {
        [SerializeField] private Transform toggleTransform;
        [SerializeField] private Image image;
        [SerializeField] private Text text;

        public void Init<T>(Sprite icon, string label) where T : HToggle
        {
            toggleTransform.gameObject.AddComponent<T>();
            image.sprite = icon;
            text.text = label;
        }
    }
}
