/*
 * Slides a hint panel with iTween and shows the hint image for the selected tool. UpdateHintSprite
 * hides every entry in hints, turns on the one mapped to the tool's enum name, then slides the
 * panel to desPos over 0.3 s. moveHintPanelOUT slides it back to sourcePos over 0.2 s. Several
 * tools share a slot, and indices 0 to 4 are used, so hints needs at least five entries. Both
 * moves play the same hintIN sound.
 */
using UnityEngine;

public class HintPanelUIHandler : MonoBehaviour {

	public Vector3 sourcePos;
	public Vector3 desPos;
	public GameObject[] hints;
	



	void Start () {
	
	}

	public void moveHintPanelIN()
	{
		if(GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
			GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().hintIN ();
		}
		// desPos and sourcePos are local positions because islocal is true.
		iTween.MoveTo(this.gameObject,iTween.Hash("position",desPos,"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","MoveInComplete"));
		
	}

	public void moveHintPanelOUT()
	{
		if(GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
			GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().hintIN ();
		}
		iTween.MoveTo(this.gameObject,iTween.Hash("position",sourcePos,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","MoveInComplete"));
	}

	public void UpdateHintSprite(ToolInfo info)
	{
		string name = info.SelectedTool.ToString ();
		if(name == null) return;
		
		// Hiding first leaves only one hint active when switching tools.
		HideAll ();

		
		// Slots by tool: 0 for TOWEL, HARP, CAGE; 1 for CROWN, THREAD, BLUSHON, TOOTHBRUSH; 2 for
		// NECKLACE, ICEBAG, HAIR_BRUSH, GLOBE, SYRUP_SPOON; 3 for DRESS, SADDLE, FEEDER, EARING; 4
		// for BOW, MOUTH_PIECE, SHAVING_RAZOR, POWDER, UNDERWEAR, THREAD_CAT. Each of the 22 enum
		// values appears once, so exactly one hint is shown.
		if(name.Equals(Constant.TOOLS.TOWEL.ToString())) {
			 hints[0].SetActive (true);
		}
		else if(name.Equals(Constant.TOOLS.CROWN.ToString())){ hints[1].SetActive  (true);	}
		else if(name.Equals(Constant.TOOLS.NECKLACE.ToString())){ 
			hints[2].SetActive (true); 

		}
		else if(name.Equals(Constant.TOOLS.DRESS.ToString())){ 
			hints[3].SetActive  (true); 

		}
		else if(name.Equals(Constant.TOOLS.BOW.ToString())){
			hints[4].SetActive (true);
		}
		else if(name.Equals(Constant.TOOLS.THREAD.ToString())){ hints[1].SetActive  (true);	}
		else if(name.Equals(Constant.TOOLS.ICEBAG.ToString())){ hints[2].SetActive (true); 	}
		else if(name.Equals(Constant.TOOLS.SADDLE.ToString())){ hints[3].SetActive  (true); }
		else if(name.Equals(Constant.TOOLS.MOUTH_PIECE.ToString())){ hints[4].SetActive (true);}
		else if(name.Equals(Constant.TOOLS.HAIR_BRUSH.ToString())){ hints[2].SetActive (true);}
		else if(name.Equals(Constant.TOOLS.SHAVING_RAZOR.ToString())){ hints[4].SetActive (true); }
		else if(name.Equals(Constant.TOOLS.HARP.ToString())){ hints[0].SetActive  (true);	}
		else if(name.Equals(Constant.TOOLS.BLUSHON.ToString())){ hints[1].SetActive  (true);	}
		else if(name.Equals(Constant.TOOLS.GLOBE.ToString())){ hints[2].SetActive (true); 	}
		else if(name.Equals(Constant.TOOLS.POWDER.ToString())){ hints[4].SetActive (true); }
		else if(name.Equals(Constant.TOOLS.SYRUP_SPOON.ToString())){ hints[2].SetActive (true); }
		else if(name.Equals(Constant.TOOLS.FEEDER.ToString())){ hints[3].SetActive (true); }
		else if(name.Equals(Constant.TOOLS.UNDERWEAR.ToString())){ hints[4].SetActive (true); }
		else if(name.Equals(Constant.TOOLS.CAGE.ToString())){ hints[0].SetActive  (true); }
		else if(name.Equals(Constant.TOOLS.TOOTHBRUSH.ToString())){ hints[1].SetActive (true); }
		else if(name.Equals(Constant.TOOLS.EARING.ToString())){ hints[3].SetActive (true); }
		else if(name.Equals(Constant.TOOLS.THREAD_CAT.ToString())){ hints[4].SetActive (true); }

	

		// Slides in for every tool, even one with no hint listed above, which shows an empty panel.
		moveHintPanelIN ();
	}
	void HideAll()
	{
		for (int i = 0; i < hints.Length; i++) {
			hints [i].SetActive (false);
		}
	}

}
