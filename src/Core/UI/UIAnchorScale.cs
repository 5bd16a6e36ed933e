/*
 * On start, scales the sprite so it spans the main orthographic camera's full view width, full
 * height, or both.
 */
using UnityEngine;

namespace Assets.Sources.Core.UI
{
public class UIAnchorScale : MonoBehaviour 
{
	public UIAnchorScaleType Type;
	public float Left;
	public float Right;
	public float Top;
	public float Bottom;

	public void Start () 
	{
		SetScale();
	}

	public void SetScale()
	{
		// The full view is 2x by 2y world units. For example, size 5 at aspect 1.6 with a sprite 4
		// units wide gives a Horizontal scale of 16 / 4 = 4.
		var x = Camera.main.aspect * Camera.main.orthographicSize;
		var y = Camera.main.orthographicSize;
		var sprite = GetComponent<SpriteRenderer>().sprite;

		// Horizontal and Vertical apply one factor to both axes and keep the proportions. Both
		// stretches each axis separately, and any other Type leaves the scale unchanged.
		switch (Type) 
		{
			case UIAnchorScaleType.Horizontal :
				var newScaleX = 2 * x / sprite.bounds.size.x;
				transform.localScale = new Vector3(newScaleX, newScaleX, 1);
				break;
			case UIAnchorScaleType.Vertical :
				var newScaleY = 2 * y / sprite.bounds.size.y;
				transform.localScale = new Vector3(newScaleY, newScaleY, 1);
				break;
			case UIAnchorScaleType.Both :
				transform.localScale = new Vector3(2 * x / sprite.bounds.size.x, 2 * y / sprite.bounds.size.y, 1);
				break;
		}


	}

}
}
