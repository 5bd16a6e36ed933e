/*
 * Implements the player's bow. While the mouse or the tutorial pointer is held during play, each
 * frame turns the archer toward the pointer, rotates the sight and dress parts, and shows draw
 * strength. On release during play, it fires an arrow prefab whose speed grows with the pointer's
 * distance. Releases come both from Unity's mouse-up message and from the tutorial's release
 * event. Each shot increments the location's UsedArrows.
 */
using Assets.Sources.Utils;
using Assets.Sources.UI;
using UnityEngine;

namespace Assets.Sources.Location.Elements.Archer
{
    public class Archer : MonoBehaviour 
    {
        public GameObject ArrowPrefab;
        public Transform ArrowPosition;
        public ArcherSight Sight;
        public ArcherDressPart[] DressParts;

        private bool isTouched;
    
        public void Start()
        {
            // Subscribed here and removed in OnDestroy, so a tutorial-driven release fires the
            // same shot as a real mouse release.
            Tutorial.Instance.releaseEvent += OnMouseUp;
        }

        public void OnDestroy()
        {
            Tutorial.Instance.releaseEvent -= OnMouseUp;
        }

        private void Shoot(float impulse)
        {
            var arrow = Instantiate(ArrowPrefab) as GameObject;
            arrow.transform.position = ArrowPosition.position;
            arrow.transform.rotation = Sight.transform.rotation;

            var angle = Sight.gameObject.transform.rotation.eulerAngles.z * Mathf.Deg2Rad;
            // UpdateSight sets localScale.x to 1 or −1, which mirrors the horizontal component of
            // the velocity.
            var direction = transform.localScale.x;
            arrow.rigidbody2D.velocity = new Vector2(direction * Mathf.Cos(angle), Mathf.Sin(angle)) * impulse;

            Location.Instance.UsedArrows++;
        }

        public void OnMouseDown()
        {
            isTouched = true;
        }

        public void OnMouseUp()
        {
            isTouched = false;
            if (Location.Instance.State == LocationState.process)
            {
                // The shot strength comes from one more UpdateSight at release, so the aim matches
                // the release point.
                Shoot(UpdateSight());
            }
        }

        public void Update()
        {
            if (isTouched || Tutorial.Instance.IsTouched)
            {
                if (Location.Instance.State == LocationState.process)
                {
                    UpdateSight();
                }
            }
        }

        private float UpdateSight()
        {
            var point = GetTouchPosition();

            // When the pointer is left of the archer, direction is 1 and 180° is added to the
            // angle. Otherwise the angle is negated with no offset. Either way, localScale flips
            // the sprite to face the pointer.
            var direction = point.x < transform.position.x ? 1 : -1;
            var angleRestriction = direction == 1 ? 180 : 0;
            transform.localScale = new Vector3(direction, 1, 1);

            var angle = MathUtil.GetAngle(transform.position, point) * Mathf.Rad2Deg * direction + angleRestriction;

            Sight.gameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

            // The pull is capped at 2 units, so the sight status runs from 0 to 1 and the impulse
            // from 0 to 15. For example, a distance of 1.2 gives status 0.6 and impulse 9.
            var magnitude = Mathf.Min(Vector2.Distance(transform.position, point), 2f);

            Sight.SetStatus(magnitude * 0.5f);

            foreach (var part in DressParts)
            {
                part.UpdateRotation(angle);
            }
            return magnitude * 7.5f;
        }

        public Vector3 GetTouchPosition()
        {
            Vector3 point;
            if (Tutorial.Instance.IsTutorial)
            {
                point = Tutorial.Instance.transform.position;
            }
            else
            {
                // The camera's z is passed as the depth before converting the screen point to
                // world space.
                var touch = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z);
                point = Camera.main.ScreenToWorldPoint(touch);
            }
            return point;
        }
    }
}
