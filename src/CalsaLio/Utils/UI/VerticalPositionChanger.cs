using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Utils.UI
{
    /// <summary>
    /// UI that can be moved up by a distance and put back where it was.
    /// </summary>
    public class VerticalPositionChanger : View
    {
        private float moved;

        public void MoveVerticalBy(float distance)
        {
            transform.localPosition += Vector3.up * distance;
            moved += distance;
        }

        public void UndoMovement()
        {
            transform.localPosition += Vector3.down * moved;
            moved = 0;
        }
    }
}
