using UnityEngine;

/// <summary>
/// Turns its object about z so that its up side faces the target.
/// </summary>
public class RotateParticlesFacingTarget : MonoBehaviour
{
    public Transform Target { get; set; }

    private void LateUpdate()
    {
        if (!Target)
        {
            return;
        }

        var direction = Target.position - transform.position;
        var angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
}
