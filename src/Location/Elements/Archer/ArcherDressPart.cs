using UnityEngine;

namespace Assets.Sources.Location.Elements.Archer
{
    public class ArcherDressPart : MonoBehaviour
    {
        public float MinAngle;
        public float MaxAngle;
        public float AngleScale = 1;

        /// <summary>
        /// Skips the update when the scaled angle is outside the range, leaving the last rotation
        /// in place.
        /// </summary>
        public void UpdateRotation(float angle)
        {
            var cAngle = angle * AngleScale;
            if (cAngle < MinAngle || cAngle > MaxAngle)
            {
                return;
            }
            transform.rotation = Quaternion.AngleAxis(cAngle, Vector3.forward);
        }
    }
}
