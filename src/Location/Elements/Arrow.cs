/*
 * Turns a flying arrow to face along its velocity each frame until its first collision. That
 * collision freezes the arrow: against Wood it turns kinematic, and against Human it loses its
 * rigidbody and is parented to what it hit. Any first collision locks it, so later contacts change
 * nothing.
 */
using Assets.Sources.Utils;
using UnityEngine;

namespace Assets.Sources.Location.Elements
{
    public class Arrow : MonoBehaviour
    {
        private bool _isLocked;

        public void OnCollisionEnter2D(Collision2D coll)
        {
            if (coll.gameObject.tag == Tags.WOOD && !_isLocked)
            {
                gameObject.rigidbody2D.isKinematic = true;
            }
            if (coll.gameObject.tag == Tags.HUMAN && !_isLocked)
            {
                Destroy(gameObject.rigidbody2D);
                gameObject.transform.parent = coll.transform;
                // Reparenting keeps the world position, and the scale is then reset to 1 relative
                // to the new parent.
                gameObject.transform.localScale = new Vector3(1, 1, 1);
            }
            _isLocked = true;
        }

        public void Update()
        {
            if (_isLocked)
            {
                // Returning early also skips reading rigidbody2D after a Human hit has destroyed
                // it.
                return;
            }
            var angle = MathUtil.GetAngle(new Vector2(), rigidbody2D.velocity) * Mathf.Rad2Deg;
            gameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }
}
