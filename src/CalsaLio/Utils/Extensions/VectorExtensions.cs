using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class VectorExtensions
    {
        /// <summary>
        /// The vector with the components given replaced.
        /// </summary>
        public static Vector3 Modify(this Vector3 vector, float? x = null, float? y = null, float? z = null) =>
            new Vector3(x ?? vector.x, y ?? vector.y, z ?? vector.z);
    }
}
