// Stand-in for the PolyNav 2D asset's agent: it walks straight to its destination and stops there.
using UnityEngine;

public class PolyNavAgent : MonoBehaviour
{
	public float maxSpeed = 3.5f;
	Vector2? _destination;

	public void SetDestination(Vector2 goal)
	{
		_destination = goal;
	}

	void Update()
	{
		if (_destination != null)
		{
			Vector2 way = _destination.Value - (Vector2)transform.position;
			float step = maxSpeed * Time.deltaTime;
			Vector2 move = way.magnitude <= step ? way : way.normalized * step;
			transform.position += (Vector3)move;
			if (way.magnitude <= step)
			{
				_destination = null;
			}
		}
	}
}
