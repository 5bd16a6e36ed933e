using UnityEngine;

namespace Assets.Sources.Utils
{
    public class MathUtil
    {
        /// <summary>
        /// The angle in radians of the vector from one point to the other, from -π to π.
        /// </summary>
        public static float GetAngle(Vector2 from, Vector2 to)
        {
            return Mathf.Atan2(to.y - from.y, to.x - from.x);
        }
    }
}
