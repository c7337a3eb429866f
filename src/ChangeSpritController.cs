/*
 * On a tap, raycasts from the mouse position and copies the name of the hit sprite onto the target
 * sprite GO, adding a "0" prefix when the target is named BabyDress. It then plays a click and
 * starts the HUD sparkle. Finally it reports GO's name to CheckLevelComplete and asks the HUD for
 * the level-up ad once all tracked items have changed.
 */
using UnityEngine;

public class ChangeSpritController : MonoBehaviour {

	public tk2dSprite GO;
	public HUD Hud;
	public CheckLevelComplete checkLevelComplete;

	void Start () {
	
	}
	

	void Update () {
	
	}

	public void updateSprit()
	{
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			tk2dSprite tk = hit.collider.gameObject.GetComponent<tk2dSprite>();

			string spriteName = tk.CurrentSprite.name;
			clickSound ();
			if(GO.name.Equals("BabyDress"))
			{
				// Example: a hit sprite named "Dress2" sets "0Dress2", so the dress collection
				// must hold the prefixed names.
				GO.SetSprite("0" + spriteName);
			}
			else
			{
				GO.SetSprite(spriteName);
			}

			Hud.onSpriteChange();
			if(checkLevelComplete.LevelUpAfterAllChanges(GO.name))
			{
				Hud.LevelUpForChangeDresses();
			}

		}
	}
	private void clickSound()
	{
		if(GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
			GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().Click ();
		}
	}
}
