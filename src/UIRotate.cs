/*
 * Spins the object around z at speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class UIRotate : MonoBehaviour {

	public float speed = 10;
	void Update ()
	{
		transform.Rotate(0, 0, speed * Time.deltaTime);
	}
}
