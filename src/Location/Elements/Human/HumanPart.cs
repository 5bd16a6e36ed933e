/*
 * Trigger collider on a body part that raises DamageEvent each time an Arrow-tagged object enters
 * it; Human subscribes to apply the damage.
 */
using Assets.Sources.Utils;
using UnityEngine;

namespace Assets.Sources.Location.Elements.Human
{
    public class HumanPart : MonoBehaviour 
    {
        public event System.Action DamageEvent;

        public void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.tag == Tags.ARROW) 
            {
                EventsUtil.Call(DamageEvent);
            }
        }
    }
}
