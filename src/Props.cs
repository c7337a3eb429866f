using UnityEngine;

/// <summary>
/// A bird, butterfly or bee that AnimController spawns: it flies across at its speed per second,
/// rightwards when it started on the left, and is destroyed once past the far edge.
/// </summary>
public class Props : MonoBehaviour {

	public bool leftDirection;
	private float speed;

	public void setSpeed (float speed)
	{
		this.speed = speed;
	}

	void Update ()
	{
		float step = leftDirection ? speed * Time.deltaTime : -speed * Time.deltaTime;
		transform.position = new Vector3 (transform.position.x + step, transform.position.y, transform.position.z);
		if ((leftDirection && transform.position.x > 360) || (!leftDirection && transform.position.x < -360)) {
			Destroy (gameObject);
		}
	}
}
