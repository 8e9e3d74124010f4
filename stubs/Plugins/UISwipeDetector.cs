// Stand-in for the swipe detector of a touch UI plugin: the host hands it a swipe's start and end
// points, and it raises onSwipe for one that starts in its rect and goes a way it was made for.
using System;
using UnityEngine;

[Flags]
public enum SwipeDirection
{
	Left = 1,
	Right = 2
}

public class UISwipeDetector : MonoBehaviour
{
	Rect area;
	SwipeDirection directions;

	public event Action<UISwipeDetector, SwipeDirection> onSwipe;

	public static UISwipeDetector create(Rect frame, SwipeDirection swipesToDetect)
	{
		UISwipeDetector detector = new GameObject("UISwipeDetector").AddComponent<UISwipeDetector>();
		detector.area = frame;
		detector.directions = swipesToDetect;
		return detector;
	}

	/// <summary>A swipe goes left or right when it moves further sideways than up or down.</summary>
	public void Swipe(Vector2 start, Vector2 end)
	{
		float dx = end.x - start.x;
		if (!area.Contains(start) || Math.Abs(dx) <= Math.Abs(end.y - start.y)) return;
		SwipeDirection direction = dx < 0 ? SwipeDirection.Left : SwipeDirection.Right;
		if ((directions & direction) != 0) onSwipe?.Invoke(this, direction);
	}
}
