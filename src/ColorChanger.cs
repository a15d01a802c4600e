using UnityEngine;

/// <summary>
/// Colours the sprites beneath it between two colours by a percent from 0 to 1.
/// </summary>
public class ColorChanger : MonoBehaviour
{
    [SerializeField] private Color _from = Color.white;
    [SerializeField] private Color _to = Color.white;

    private SpriteRenderer[] _renderers;
    private float _percent;

    public float Percent
    {
        get { return _percent; }
        set
        {
            _percent = value;
            foreach (var spriteRenderer in _renderers)
            {
                spriteRenderer.color = Color.Lerp(_from, _to, value);
            }
        }
    }

    private void Awake()
    {
        _renderers = GetComponentsInChildren<SpriteRenderer>(true);
    }
}
