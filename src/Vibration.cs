/*
 * Wobbles an object around z. Start tilts it by 5 degrees; Update then swings it 10 degrees the
 * other way every eleventh frame, rocking it between 5 degrees above and below its starting angle.
 * Timing counts frames, not seconds.
 */
using UnityEngine;

public class Vibration : MonoBehaviour {
	bool rotateRight;
	private float zValue;
	private float time;

	private float delayTime = 10;
	// Use this for initialization
	void Start () {
		zValue = gameObject.transform.localEulerAngles.z;
		zValue = zValue + 5;
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, zValue);
	}

	// Update is called once per frame
	void Update () {

		time = time + 1;
		if (time > delayTime) {
			time = 0;
			if (rotateRight) {
				rotateRight = false;
				zValue = zValue + 10;
			} else {
				zValue = zValue - 10;
				rotateRight = true;
			}
		}
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, zValue);
	}
}
