/*
 * Rope segment that reacts to an Arrow-tagged object arriving by collision or by trigger. It
 * raises DamageEvent and disables its hinge joint so the rope separates there.
 */
using Assets.Sources.Utils;
using UnityEngine;

namespace Assets.Sources.Location.Elements.Human
{
    public class RopePart : MonoBehaviour 
    {
        [HideInInspector] public Rope parent;

        public event System.Action DamageEvent;

        public void OnCollisionEnter2D(Collision2D coll)
        {
            if (coll.gameObject.tag == Tags.ARROW) 
            {
                EventsUtil.Call(DamageEvent);
                DestroyJoint();
            }
        }

        public void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.tag == Tags.ARROW) 
            {
                EventsUtil.Call(DamageEvent);
                DestroyJoint();
            }
        }

        public void DestroyJoint()
        {
            // The joint is disabled, not removed. A segment without a joint is skipped, so later
            // hits only raise DamageEvent again.
            var joint = gameObject.GetComponent<HingeJoint2D>();
            if (joint != null)
            {
                joint.enabled = false;
            }
        }
    }
}
