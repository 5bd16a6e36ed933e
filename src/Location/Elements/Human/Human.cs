/*
 * Models a hanging person. Start builds a rope above RopeJoint and hinges the body to its last
 * segment. From then on, health drops by 10 every 3 seconds and by 30 on each body-part hit, but
 * only during play and while the state is Normal. Cutting the rope marks the human Saved and
 * raises SavedEvent. Health reaching 0 marks it Dead and raises FailedEvent. Every health change
 * raises HPChangedEvent for the label and head sprite.
 */
using System;
using UnityEngine;
using Assets.Sources.Utils;

namespace Assets.Sources.Location.Elements.Human
{
    public class Human : MonoBehaviour 
    {
        public GameObject RopeJoint;
        public GameObject RopePrefab;
        public HumanPart[] Parts;

        [HideInInspector] public Rope Rope;

        private HumanState _state;  
        
        public int Health
        {
            get 
            {
                return _health;
            }
            private set 
            {
                _health = value;
                // HPChangedEvent fires before the clamp, so listeners can see a negative value
                // such as 20 − 30 = −10. FailedEvent then fires once, since the Dead state blocks
                // further damage.
                EventsUtil.Call(HPChangedEvent);
                if(_health <= 0)
                {
                    _health = 0;
                    _state = HumanState.Dead;
                    EventsUtil.Call(FailedEvent);
                }
            }
        }

        private int _health = 100;

        public event System.Action HPChangedEvent;
        public event System.Action SavedEvent;
        public event System.Action FailedEvent;
        public void Start()
        {
            Rope = Rope.CreateRope(RopeJoint.transform.position);

            var joint = RopeJoint.AddComponent<HingeJoint2D>();
            joint.connectedBody = Rope.Parts[Rope.Parts.Length - 1].gameObject.rigidbody2D;

            foreach (var part in Parts)
            {
                part.DamageEvent += OnDamage;
            }

            Rope.CutRopeEvent += OnRope;

            // The first tick comes after 3 s and then every 3 s, so 100 health with no hits
            // reaches 0 after 10 ticks, or 30 s.
            InvokeRepeating("OnTimer", 3f, 3f);

        }

        public void OnDestroy()
        {
            foreach (var part in Parts)
            {
                part.DamageEvent -= OnDamage;
            }

            Rope.CutRopeEvent -= OnRope;
        }

        public void OnRope()
        {
            // Only the first cut counts; later cuts, or a cut after death, are ignored.
            if (_state != HumanState.Normal)
            {
                return;
            }
            _state = HumanState.Saved;
            EventsUtil.Call(SavedEvent);
        }

        public void OnTimer()
        {
            if (_state != HumanState.Normal || Location.Instance.State != LocationState.process)
            {
                return;
            }
            Health -= 10;
        }

        public void OnDamage()
        {
            Debug.Log("OnDamage");
            if (_state != HumanState.Normal || Location.Instance.State != LocationState.process)
            {
                return;
            }
            Health -= 30;
            
        }

		
    }
}
