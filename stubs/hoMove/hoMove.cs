// Stand-in for hoMove, the path mover that CharacterMainClass drives through curves: it moves its
// object along the left or right path at speed, facing the way it goes, and at the path's end
// hands back to the character's ResetCurve(last waypoint, 0), 0 being the middle lane.
using System.Reflection;
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed;
	/// <summary>The two curve paths; the children of each, in order, are its waypoints.</summary>
	public Transform pathContainerLeft, pathContainerRight;

	Transform path;
	int next;
	Vector3 cursor;

	public void AssigenPathContainerLeft() { Follow(pathContainerLeft); }
	public void AssigenPathContainerRight() { Follow(pathContainerRight); }

	void Follow(Transform container)
	{
		if (container == null || container.childCount == 0)
		{
			Debug.LogError("hoMove on " + name + " has no waypoints for this curve");
			HandBack(transform);
			return;
		}
		path = container;
		next = 0;
		cursor = transform.position;
		Engine.LateFrame -= Step;
		Engine.LateFrame += Step;
	}

	// Runs after the frame's scripts, so the place on the path wins over any other move made
	// this frame.
	void Step()
	{
		if (this == null || path == null) { Engine.LateFrame -= Step; return; }
		if (!isActiveAndEnabled) return;
		float left = speed * Time.deltaTime;
		while (next < path.childCount)
		{
			Vector3 way = path.GetChild(next).position - cursor;
			Vector3 flat = new Vector3(way.x, 0, way.z);
			if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
			if (way.magnitude > left) { cursor += way.normalized * left; break; }
			cursor += way;
			left -= way.magnitude;
			next++;
		}
		transform.position = cursor;
		if (next < path.childCount) return;
		Transform last = path.GetChild(path.childCount - 1);
		path = null;
		Engine.LateFrame -= Step;
		HandBack(last);
	}

	void HandBack(Transform last)
	{
		foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethod("ResetCurve", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Transform), typeof(int) }, null);
			if (m == null) continue;
			try { m.Invoke(mb, new object[] { last, 0 }); }
			catch (TargetInvocationException e) { Engine.LogException(e.InnerException ?? e); }
			return;
		}
		Debug.LogError("hoMove on " + name + " found no ResetCurve(Transform, int) to hand back to");
	}
}
