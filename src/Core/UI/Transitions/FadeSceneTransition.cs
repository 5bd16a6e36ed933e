/*
 * Each GUI pass draws a one-pixel texture, stretched over the main camera's rect, in the
 * subclass's colour. Its strength rises to full at the midpoint and then falls.
 */
using UnityEngine;

namespace Assets.Sources.Core.UI.Transitions
{
    public abstract class FadeSceneTransition : SceneTransition
    {
        private Texture2D _texture;

        public abstract Color GetColor();

        protected override void OnBegin ()
		{
			_texture = new Texture2D(1,1);
		}

        public void OnGUI ()
		{
            // Multiplying a Color scales all four channels, alpha included, so opacity drives
            // transparency.
            var color = GetColor() * GetOpacity(Fraction);
            _texture.SetPixel(0, 0, color);
            _texture.Apply();
            if(Event.current.type.Equals(EventType.Repaint))
            {
                Graphics.DrawTexture(Camera.main.pixelRect, _texture);
            }
		}

        private float GetOpacity(float fraction)
        {
            // A triangle curve: fraction 0 gives 0, 0.5 gives 1 and 1 gives 0. For example, 0.25
            // gives 1 − 2·0.25 = 0.5.
            return 1 - 2 * System.Math.Abs((0.5f - fraction));
        }
    }
}
