using UnityEngine;

/// <summary>
/// While enabled, pulses the object's scale up and down around the scale it had at the start.
/// </summary>
public class ScaleUpDownAnimation : MonoBehaviour {

	public float amount = 0.1f;
	public float pulsesPerSecond = 2f;
	protected Vector3 orignalScale;
	private float time;

	void Start ()
	{
		orignalScale = transform.localScale;
	}

	void Update ()
	{
		time += Time.deltaTime;
		float factor = 1f + amount * (float)System.Math.Sin (time * pulsesPerSecond * 2f * System.Math.PI);
		transform.localScale = orignalScale * factor;
	}
}
