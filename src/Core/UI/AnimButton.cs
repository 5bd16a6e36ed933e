/*
 * Adds an Animation component at start and plays the assigned clip, registered as "Button", each
 * time the object is clicked and released over its collider.
 */
using UnityEngine;

namespace Assets.Sources.Core.UI
{
    public class AnimButton : MonoBehaviour
    {
        public AnimationClip Clip;

        public void Start()
        {
            gameObject.AddComponent<Animation>();
            animation.AddClip(Clip, "Button");
        }

        public void OnMouseUpAsButton()
        {
            animation.Play("Button");
        }
    }
}
