/*
 * Spawns decorative flying props across the scene. A coroutine started in Start waits one second,
 * then loops forever: it spawns a bird, waits a random number of whole seconds, then spawns a
 * butterfly and waits again. Each spawn clones a prefab and picks a side at random. It places the
 * clone past that side at a random height, mirrors the sprite to match, tilts it slightly and
 * gives it a random speed. SpawnBee only places a clone at a given point and is not called here.
 */
using UnityEngine;
using System.Collections;

public class AnimController : MonoBehaviour {

	public Props Bee;
	public Props Bird;
	public Props Butterfly;
	

	void Start () {
		StartCoroutine (spawnObj ());
	}
	IEnumerator spawnObj()
	{
		yield return new WaitForSeconds(1);
		while (true) {
			SpawnBird();
			// The integer overload excludes its upper bound, so this wait is 8 to 11 seconds and
			// the butterfly wait below is 8 to 14.
			yield return new WaitForSeconds(UnityEngine.Random.Range(8,12));

			SpawnBF();
			yield return new WaitForSeconds(UnityEngine.Random.Range(8,15));
		}
	}
	void Update () {
		
	}


	public void SpawnBee(Vector3 pos)

	{
		var sprite = (Props)Instantiate (Bee);
		sprite.transform.position = pos;
	}
	public void SpawnBird()

	{
		var sprite = (Props)Instantiate (Bird);
		Vector3 pos = new Vector3 ();
		// Range(0, 2) returns 0 or 1, so each side is picked about half the time.
		if (UnityEngine.Random.Range (0, 2) == 1) {
			// A left-flagged prop starts at negative x and is mirrored; the other branch starts at
			// positive x unmirrored.
			sprite.leftDirection = true;
			pos = new Vector3 (UnityEngine.Random.Range (-260f, -360f), UnityEngine.Random.Range (60f, 320f), -0.6f);
			sprite.GetComponent<tk2dSprite> ().FlipX=true;
		} else {
			sprite.leftDirection = false;
			pos = new Vector3 (UnityEngine.Random.Range (260f, 360f), UnityEngine.Random.Range (60f, 320f),-0.6f);
			sprite.GetComponent<tk2dSprite> ().FlipX=false;
		}

		// A 0.01 s tween sets an almost immediate tilt of up to 20 degrees either way around z.
		iTween.RotateTo (sprite.gameObject, new Vector3 (0, 0, UnityEngine.Random.Range (-20f, 20f)), 0.01f);
		sprite.transform.position = pos;
		sprite.setSpeed(UnityEngine.Random.Range (10f, 60f));
	}
	public void SpawnBF()

	{
		var sprite = (Props)Instantiate (Butterfly);
		Vector3 pos = new Vector3 ();
		if (UnityEngine.Random.Range (0, 2) == 1) {
			sprite.leftDirection = true;
			pos = new Vector3 (UnityEngine.Random.Range (-260f, -360f), UnityEngine.Random.Range (-200f, 100f),-0.6f);
			sprite.GetComponent<tk2dSprite> ().FlipX=true;
		} else {
			sprite.leftDirection = false;
			pos = new Vector3 (UnityEngine.Random.Range (260f, 360f), UnityEngine.Random.Range (-200f, 100f),-0.6f);
			sprite.GetComponent<tk2dSprite> ().FlipX=false;
		}

		iTween.RotateTo (sprite.gameObject, new Vector3 (0, 0, UnityEngine.Random.Range (-20f, 20f)), 0.01f);
		sprite.transform.position = pos;
		sprite.setSpeed(UnityEngine.Random.Range (20f, 40f));
	}
}
