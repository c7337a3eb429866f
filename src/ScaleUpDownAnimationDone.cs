using UnityEngine;

/// <summary>
/// The tick's pulse; SetOrignalScale puts back the scale the tick had before it.
/// </summary>
public class ScaleUpDownAnimationDone : ScaleUpDownAnimation {

	public void SetOrignalScale ()
	{
		transform.localScale = orignalScale;
	}
}
