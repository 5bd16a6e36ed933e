/*
 * Holds a single Pover value, hidden in the Inspector, and has no behaviour.
 */
using UnityEngine;

namespace Assets.Sources.Location.Elements.Archer
{
    public class ArrowLabel : MonoBehaviour
    {
        [HideInInspector] public float Pover;
    }

}
