/*
 * Fade transition whose overlay colour is opaque black.
 */
using UnityEngine;

namespace Assets.Sources.Core.UI.Transitions
{
    class BlackFadeSceneTransition : FadeSceneTransition
    {
        public override Color GetColor(){
			return new Color(0.0f,0.0f,0.0f,1);
		}
    }
}
