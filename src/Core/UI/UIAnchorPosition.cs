/*
 * On start, places the object at offsets X and Y measured inward from a chosen edge of the main
 * orthographic camera's view. An axis whose anchor is None keeps its current coordinate.
 */
using Assets.Sources.Core;
using UnityEngine;

namespace Assets.Sources.Core.UI
{
public class UIAnchorPosition : MonoBehaviour 
{
	public UIAnchorXType AnchorX;
	public UIAnchorYType AnchorY;
	public float X;
	public float Y;
	
	public void Start () 
	{
		SetPosition();
	}

	public void SetPosition()
	{
		// These are the view's half-extents. For example, size 5 at aspect 1.6 gives x = 8, so a
		// Left anchor with X = 1 puts the object at −7.
		var x = Camera.main.aspect * Camera.main.orthographicSize;
		var y = Camera.main.orthographicSize;

		var xPosition = AnchorX == UIAnchorXType.Left ? X - x : x - X;
		var yPosition = AnchorY == UIAnchorYType.Top ? y - Y : Y - y;
		if(AnchorX == UIAnchorXType.None) { xPosition = transform.position.x; }
		if(AnchorY == UIAnchorYType.None) { yPosition = transform.position.y; }
		transform.position = new Vector3(xPosition, yPosition);
	}
}
}
