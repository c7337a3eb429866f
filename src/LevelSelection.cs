/*
 * Shows an interstitial when level selection starts. On a tap it raycasts from the mouse, reads
 * the level number from the hit collider's name, stores it in Constant.CurrentLevel and loads
 * "Level" plus that number.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {

	void Start () {
		StartCoroutine (loadAndShowAds ());
	}

	public void SelectedLevel()
	{
		RaycastHit hit;
		if (Physics.Raycast(	Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
			if (GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
				GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().Click ();
			}
			// Collider names must be plain integers, such as "3", which loads "Level3"; int.Parse
			// throws on any other name.
			Constant.CurrentLevel = int.Parse (hit.collider.name);


			Screens.gotoScreen(Constant.scene.prefix+Constant.CurrentLevel );

		}

	}
	IEnumerator loadAndShowAds()
	{
		AdManager.ShowInterstitial ();
		yield return new WaitForSeconds(0);
	}
}
