/*
 * Fade transition with an opaque white overlay that reuses the black fade's behaviour.
 */
using UnityEngine;

namespace Assets.Sources.Core.UI.Transitions
{
    class WhiteFadeSceneTransition : BlackFadeSceneTransition
    {


		public override Color GetColor(){
			return new Color(1,1,1,1);
		}
    }
}
