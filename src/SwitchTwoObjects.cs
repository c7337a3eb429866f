/*
 * Alternates two objects so that one is active while the other is not. With isAutoBehave set and
 * both objects assigned, Start begins an endless loop: objOpen for a random time between
 * minOpenTime and maxOpenTime, then objClose for a random time in its own range. showOpen and
 * showClose force one state for a given time and then flip to the other, running alongside any
 * auto loop.
 */
using UnityEngine;
using System.Collections;

public class SwitchTwoObjects : MonoBehaviour {

	public GameObject objOpen;
	public GameObject objClose;

	public float minOpenTime;
	public float maxOpenTime;


	public float minCloseTime;
	public float maxCloseTime;


	void Start () {
		init ();	
	}

	private void init()
	{
		if(isAutoBehave && objOpen != null && objClose != null)
		{
			StartCoroutine(SwitchObjects());
		}

	}

	private IEnumerator SwitchObjects()
	{
		yield return new WaitForSeconds (0);
		while (true) {
			objOpen.SetActive (true);
			objClose.SetActive (false);

			yield return new WaitForSeconds (Random.Range (minOpenTime, maxOpenTime));

			objOpen.SetActive (false);
			objClose.SetActive (true);
			yield return new WaitForSeconds (Random.Range (minCloseTime, maxCloseTime));
		}
	}
	public void showOpen(float time)
	{
		StartCoroutine (showOpenCoroutine (time));
	}
	private IEnumerator showOpenCoroutine(float time) {
		objOpen.SetActive (true);
		objClose.SetActive (false);
		yield return new WaitForSeconds (time);
		objOpen.SetActive (false);
		objClose.SetActive (true);
	}

	public void showClose(float time)
	{
		StartCoroutine (showCloseCoroutine (time));
	}
	private IEnumerator showCloseCoroutine(float time) {
		objOpen.SetActive (false);
		objClose.SetActive (true);
		yield return new WaitForSeconds (time);
		objOpen.SetActive (true);
		objClose.SetActive (false);
	}


	/// <summary>
	/// Read only in Start, so changing it later neither starts nor stops the loop.
	/// </summary>
	public bool isAutoBehave = true;
}
