/*
 * Slides a magnifier panel between sourcePos and desPos with iTween and shows a magnified view
 * only for the THREAD and TOOTHBRUSH tools, both using MagnifyView[0]. UpdateSprites hides every
 * view first, so for any other tool all views stay hidden and the panel does not move in.
 */
using UnityEngine;

public class MagnifierUIHandler : MonoBehaviour {

	public GameObject[] MagnifyView;
	
	public Vector3 sourcePos;
	public Vector3 desPos;
	private bool isComplete;
	// Use this for initialization
	void Start () {
	
	}

	public void movePanelIN()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("position",desPos,"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","MoveInComplete"));
	}
	
	public void movePanelOUT()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("position",sourcePos,"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","MoveInComplete"));
	}
	
	public void UpdateSprites(ToolInfo info)
	{
		
		string name = info.SelectedTool.ToString ();
		if(name == null) return;
		
		HideAll ();
		
		if(name.Equals(Constant.TOOLS.THREAD.ToString()))
		{
			MagnifyView[0].SetActive(true);
			movePanelIN();
		} 
		else if(name.Equals(Constant.TOOLS.TOOTHBRUSH.ToString()))
		{
			MagnifyView[0].SetActive(true);
			movePanelIN();
		}
		
		
	}
	
	void HideAll()
	{
		for (int i = 0; i < MagnifyView.Length; i++) {
			MagnifyView [i].SetActive (false);
		}
	}
}
