/*
 * Reflects the first arrow that enters its trigger. It spawns a new arrow at the mirror, oriented
 * like the mirror, and sends it the opposite way at speed 15. Later arrows pass without effect
 * because isDone is set after that first shot.
 */
using Assets.Sources.Res;
using UnityEngine;

namespace Assets.Sources.Location.Elements
{
    public class Mirror : MonoBehaviour 
    {
        public GameObject ArrowPrefab;

        private bool isDone;

        public void Start()
        {
            // Overwrites any prefab assigned in the Inspector with the one loaded by Prefabs.Load.
            ArrowPrefab = Prefabs.Load("Arrow");
        }

        public void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.tag.Equals(Tags.ARROW) && !isDone) 
            {
                Shoot();
                isDone = true;
            }
        }

        public void Shoot()
        {
            var arrow = Instantiate(ArrowPrefab) as GameObject;
            arrow.transform.position = gameObject.transform.position;
            arrow.transform.rotation = gameObject.transform.rotation;
            // Adding π reverses the facing direction: a mirror at 0° sends the arrow along −x with
            // velocity (−15, 0).
            var angle = Mathf.Deg2Rad * gameObject.transform.rotation.eulerAngles.z + Mathf.PI;
            var vector = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
            arrow.rigidbody2D.velocity = vector * 15f;
        }
    
    }
}
