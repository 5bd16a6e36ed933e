/*
 * Rotates a costume piece to follow the aim angle, scaled by AngleScale. An out-of-range angle
 * leaves the piece at its last rotation.
 */
using UnityEngine;

namespace Assets.Sources.Location.Elements.Archer
{
    public class ArcherDressPart : MonoBehaviour
    {
        public float MinAngle;
        public float MaxAngle;
        public float AngleScale = 1;

        public void UpdateRotation(float angle)
        {
            var scaledAngle = angle * AngleScale;
            // For example, AngleScale 0.5 turns 200 into 100, and with MaxAngle 90 the piece keeps
            // its previous rotation.
            if (scaledAngle < MinAngle || scaledAngle > MaxAngle)
            {
                return;
            }
            transform.rotation = Quaternion.AngleAxis(scaledAngle, Vector3.forward);
        }
    }
}
