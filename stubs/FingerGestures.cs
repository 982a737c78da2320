// Stand-in for the FingerGestures input library: the component the scene holds turns the mouse
// into drag begin, move and end events. Written for this project from its calls.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public delegate void DragBeginHandler(Vector2 fingerPos, Vector2 startPos);
	public delegate void DragMoveHandler(Vector2 fingerPos, Vector2 delta);
	public delegate void DragEndHandler(Vector2 fingerPos);

	public static event DragBeginHandler OnDragBegin;
	public static event DragMoveHandler OnDragMove;
	public static event DragEndHandler OnDragEnd;

	/// <summary>How far in pixels the finger moves before a press becomes a drag.</summary>
	public float dragThreshold = 5;

	Vector2 start, last;
	bool dragging;

	void Update()
	{
		Vector2 pos = Input.mousePosition;
		if (Input.GetMouseButtonDown(0))
		{
			start = last = pos;
			dragging = false;
		}
		else if (Input.GetMouseButton(0))
		{
			if (!dragging && (pos - start).magnitude > dragThreshold)
			{
				dragging = true;
				if (OnDragBegin != null) OnDragBegin(pos, start);
			}
			if (dragging && (pos - last).magnitude > 0 && OnDragMove != null) OnDragMove(pos, pos - last);
			last = pos;
		}
		else if (Input.GetMouseButtonUp(0) && dragging)
		{
			dragging = false;
			if (OnDragEnd != null) OnDragEnd(pos);
		}
	}

	/// <summary>The listeners belong to the scene that holds this component and go with it.</summary>
	void OnDestroy()
	{
		OnDragBegin = null;
		OnDragMove = null;
		OnDragEnd = null;
	}
}
