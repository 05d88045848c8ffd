// Stand-in for EasyTouch 3: the swipe events and the Gesture they carry. The start's `swipe`
// command raises them through EasyTouch.Swipe.

public class Gesture
{
	public int fingerIndex;
	public EasyTouch.SwipeType swipe;
	public float deltaTime;
}

public static class EasyTouch
{
	public enum SwipeType { None, Left, Right, Up, Down }

	public delegate void SwipeHandler(Gesture gesture);

	public static event SwipeHandler On_SwipeStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeHandler On_SwipeEnd;

	/// <summary>One whole swipe of the first finger in that direction: SwipeStart, Swipe, SwipeEnd.</summary>
	public static void Swipe(SwipeType direction)
	{
		Gesture gesture = new Gesture { fingerIndex = 0, swipe = direction, deltaTime = UnityEngine.Time.deltaTime };
		if (On_SwipeStart != null) On_SwipeStart(gesture);
		if (On_Swipe != null) On_Swipe(gesture);
		if (On_SwipeEnd != null) On_SwipeEnd(gesture);
	}
}
