/*
 * Makes this object's graphics ignored by UI raycasts, so graphics behind them can be hit.
 */
using UnityEngine;

public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
	public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
	{
		return false; // Ignore every raycast.
	}
}
