/*
 * Shows draw strength by picking frames from two sprite sequences loaded from Resources: a power
 * gauge and a drawn arrow.
 */
using UnityEngine;

namespace Assets.Sources.Location.Elements.Archer
{
    public class ArcherSight : MonoBehaviour
    {
        public GameObject PoverLable;
        public GameObject Arrow;

        private Sprite[] _poverSprites;
        private Sprite[] _arrowSprites;

        public void Start()
        {
            _poverSprites = Resources.LoadAll<Sprite>("Sprites/Characters/Robin/Power_guage_anim");
            _arrowSprites = Resources.LoadAll<Sprite>("Sprites/Characters/Robin/Arrow_draw_anim");
        }

        public void SetStatus(float value)
        {
            // Archer passes values from 0 to 1. A value of 0.5 picks frame 12 in both sequences,
            // while 1 picks gauge frame 24 and arrow frame 25, so the sequences need at least 25
            // and 26 sprites.
            var index = (int) (24 * value);
            PoverLable.GetComponent<SpriteRenderer>().sprite = _poverSprites[index];

            var arrowIndex = (int)(25 * value);
            Arrow.GetComponent<SpriteRenderer>().sprite = _arrowSprites[arrowIndex];
        }
    }
}
