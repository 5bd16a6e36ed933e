using UnityEngine;

namespace Assets.Sources.Core.UI.Transitions
{
    /// <summary>
    /// Fades through opaque dark red after a failed level.
    /// </summary>
    class FailScreenTransition : FadeSceneTransition
    {
        public override Color GetColor()
        {
            return new Color(0.5f, 0.0f, 0.0f, 1);
        }
    }
}
