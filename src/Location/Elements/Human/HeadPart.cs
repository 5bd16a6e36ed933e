/*
 * Switches the head sprite on each health change using index 3 − health / 25 with integer
 * division. For example, 90 gives 0, 60 gives 1, 40 gives 2 and 20 gives 3.
 */
using UnityEngine;

namespace Assets.Sources.Location.Elements.Human
{
    public class HeadPart : MonoBehaviour 
    {
        public Human human;
        public Sprite[] sprites;

        public void Start()
        {
            human.HPChangedEvent += UpdateSprite;
        }

        public void OnDestroy()
        {
            human.HPChangedEvent -= UpdateSprite;
        }

        public void UpdateSprite()
        {
            var index = 3 - human.Health / 25;
            Debug.Log(index);
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[index];
        }
    }
}
