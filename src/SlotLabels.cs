using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Names the galaxy beside its checkpoint planet, on the side away from the next planet.
/// </summary>
public class SlotLabels : MonoBehaviour
{
    [SerializeField] private Text _labelPrefab;
    [SerializeField] private float _sideOffset = 1f;
    [SerializeField] private string _format = "Galaxy {0}";

    private static SlotLabels _ref;

    public static void CreateLabelForSlot(Slot slot, bool nextPlanetSign)
    {
        var side = nextPlanetSign ? -1 : 1;
        var position = slot.Position + Vector3.right * (side * _ref._sideOffset);
        var label = Instantiate(_ref._labelPrefab, position, Quaternion.identity, slot.CachedTransform);
        label.text = string.Format(_ref._format, slot.GalaxyNumber);
    }

    private void Awake()
    {
        _ref = this;
    }
}
