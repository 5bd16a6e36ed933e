/*
 * Whenever the inherited state changes, shows Normal and hides Pressed in the Normal state, and
 * does the reverse in the Pressed state.
 */
using UnityEngine;

namespace Assets.Sources.Core.UI
{
    public class Button : InteractiveItem
    {
        public GameObject Normal;
        public GameObject Pressed;

        protected override void OnChangeState()
        {
            Normal.SetActive(State == InteractiveState.Normal);
            Pressed.SetActive(State == InteractiveState.Pressed);
        }
    }
}
