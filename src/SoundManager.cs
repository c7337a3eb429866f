/*
 * Plays sound effects: each public method passes its own clip to play, which sends it once through
 * this object's AudioSource unless the game is muted or the clip is null.
 */
using UnityEngine;

/// <summary>
/// Script on the object tagged "SoundsManager": each method plays its own clip through the object's
/// AudioSource, and none plays while the game is muted.
/// </summary>
public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Scenes.Common fills each AudioClip field by reflection with a clip named after the field
	/// minus "Clip", so renaming a field renames its clip.
	/// </summary>
	public AudioClip clickClip;
	public AudioClip tickClip;
	public AudioClip levelCompleteClip;
	public AudioClip hintInClip;
	public AudioClip raserClip;
	public AudioClip brushClip;
	public AudioClip rubClip;
	public AudioClip dressChangeClip;
	public AudioClip cageinClip;
	public AudioClip stitchClip;
	public AudioClip spoonClip;
	public AudioClip dropfallClip;
	public AudioClip globeClip;
	public AudioClip gramophoneClip;

	public void Click () { play (clickClip); }
	public void Tick () { play (tickClip); }
	public void LevelComplete () { play (levelCompleteClip); }
	public void hintIN () { play (hintInClip); }
	public void Raser () { play (raserClip); }
	public void Brush () { play (brushClip); }
	public void Rub () { play (rubClip); }
	public void DressChange () { play (dressChangeClip); }
	public void Cagein () { play (cageinClip); }
	public void Stitch () { play (stitchClip); }
	public void Spoon () { play (spoonClip); }
	public void Dropfall () { play (dropfallClip); }
	public void Globe () { play (globeClip); }
	public void Gramophone () { play (gramophoneClip); }

	private void play (AudioClip clip)
	{
		// Constant.mute is checked on each call, so muting silences the very next effect.
		if (!Constant.mute && clip != null) {
			GetComponent<AudioSource> ().PlayOneShot (clip);
		}
	}
}
