/*
 * Spawns a coloured text under this object and tweens it upward and to transparent together,
 * destroying it once the tween ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows short texts over the map, such as the combo count and near-miss messages, that rise and
/// fade away.
/// </summary>
public class Popups : MonoBehaviour
{
    [SerializeField] private Text _popupPrefab;
    [SerializeField] private Color _comboColor = Color.white;
    [SerializeField] private Color _closeColor = Color.white;
    [SerializeField] private float _rise = 1f;
    [SerializeField] private float _duration = 1f;

    private static Popups _ref;

    /// <summary>
    /// Every field comes from the static _ref, so a Popups object must have run Awake first; the
    /// position is in world space, as both Instantiate and DOMove take it.
    /// </summary>
    public static void ShowPopup(string text, Vector2 position, PopupType type)
    {
        var popup = Instantiate(_ref._popupPrefab, position, Quaternion.identity, _ref.transform);
        popup.text = text;
        // Any type but Combo takes the close colour.
        popup.color = type == PopupType.Combo ? _ref._comboColor : _ref._closeColor;

        // Join starts the move and the fade at the same time, so both last _duration; with the
        // defaults, the text rises 1 unit while fading over 1 second.
        DOTween.Sequence()
            .Join(popup.transform.DOMove(position + Vector2.up * _ref._rise, _ref._duration))
            .Join(popup.DOFade(0, _ref._duration))
            .OnComplete(() => Destroy(popup.gameObject));
    }

    private void Awake()
    {
        _ref = this;
    }

    public enum PopupType
    {
        Combo,
        Close
    }
}
