/*
 * Builds and represents a 17-segment rope. CreateRope spawns segment prefabs whose hinge joints
 * are chained to a kinematic anchor. Start links each RopePart back to the rope and listens for
 * its hits. Any hit on a segment marks the rope cut and raises CutRopeEvent.
 */
using UnityEngine;
using Assets.Sources.Utils;

namespace Assets.Sources.Location.Elements.Human
{
    public class Rope : MonoBehaviour 
    {
        public RopePart[] Parts;

        [HideInInspector]
        public bool IsCut { get; private set; }

        public event System.Action CutRopeEvent;

        public static Rope CreateRope(Vector3 position)
        {
            // Parts is filled here, before the new Rope's Start runs, and Start depends on that to
            // subscribe to each segment.
            var go = new GameObject();
            var rigidbody = go.AddComponent<Rigidbody2D>();
            rigidbody.isKinematic = true;

            // The anchor sits 17 × 0.09 = 1.53 units above position, while segment i is placed
            // 0.09·i above position, so segment 16 sits at 1.44.
            go.transform.position = position + Vector3.up * 0.09f * 17;

            var rope = go.AddComponent<Rope>();
            rope.Parts = new RopePart[17];

            var ropePrefab = Resources.Load<GameObject>("Prefabs/RopePart");

            for (var i = 0; i < 17; i++)
            {
                var part = Instantiate(ropePrefab, Vector3.up * 0.09f * i + position, new Quaternion()) as GameObject;
                rope.Parts[i] = part.GetComponent<RopePart>();
                var joint = part.GetComponent<HingeJoint2D>();
                // Segment 0 hinges to the anchor body, and each later segment hinges to the one
                // before it, forming a chain.
                joint.connectedBody = i == 0 ? rigidbody : rope.Parts[i - 1].rigidbody2D;
            }

            return rope;
        }

        public void Start()
        {

            foreach (var part in Parts)
            {
                part.parent = this;
                part.DamageEvent += OnDamage;
            }

        }

        public void OnDestroy()
        {

            foreach (var part in Parts)
            {
                part.DamageEvent -= OnDamage;
            }

        }

        /// <summary>
        /// Runs once per part hit; Human ignores every call after the first save.
        /// </summary>
        public void OnDamage()
        {
            IsCut = true;
            EventsUtil.Call(CutRopeEvent);
        }

        public void ApplyImpulse(Vector2 impulse)
        {
            rigidbody2D.AddForce(impulse);
        }
    
    }
}
