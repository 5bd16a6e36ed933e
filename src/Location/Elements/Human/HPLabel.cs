/*
 * Health bar whose width follows the human's health out of 100, e.g. 40 gives x-scale 0.4. It
 * hides its parent object once health reaches 0.
 */
using UnityEngine;

namespace Assets.Sources.Location.Elements.Human
{
    public class HPLabel : MonoBehaviour 
    {
        public Human Human;

        public void Start()
        {
            Human.HPChangedEvent += OnHPChanged;
        }

        public void OnDestroy()
        {
            Human.HPChangedEvent -= OnHPChanged;
        }

        public void OnHPChanged()
        {
            transform.localScale = new Vector3(Human.Health / 100f, 1, 1);
            if(Human.Health <= 0)
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
    
    }
}
