using UnityEngine;

/// <summary>
/// Pulses its object's scale around the scale it starts with.
/// </summary>
public class ScalingBehaviour : MonoBehaviour
{
    [SerializeField] private float _amplitude = 0.1f;
    [SerializeField] private float _frequency = 1f;

    private Vector3 _baseScale;

    private void Awake()
    {
        _baseScale = transform.localScale;
    }

    private void Update()
    {
        transform.localScale = _baseScale * (1 + _amplitude * Mathf.Sin(2 * Mathf.PI * _frequency * Time.time));
    }
}
