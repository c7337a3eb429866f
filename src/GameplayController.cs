/*
 * Tracks the currently selected tool and moves the hint and magnifier panels in and out around it.
 * initToolSelectState raises a tool-start event for the current level, stores the tool, highlights
 * it and shows its hint, plus its magnified view when a magnifier exists. EndToolSelectState
 * reverses the highlight and panels. The ToolInfo part brings a tool image forward to z -1 while
 * tapped and puts it back afterwards.
 */
using UnityEngine;


public partial class ToolInfo
{
	public tk2dSprite toolImage;
	public Constant.TOOLS prevSelectedTool;

	/// <summary>
	/// Saved on enable unless the previous tool was CROWN; in that case the position saved earlier
	/// is reused, and disabling returns the image there.
	/// </summary>
	private Vector3 originalPos;
	private Vector3 originalscale=Vector3.one;

	public void updateToolImageOnTap(bool enable)
	{
		if(enable)	{
			if(prevSelectedTool!=Constant.TOOLS.CROWN)
			{
				originalPos=toolImage.transform.localPosition;
			}
			toolImage.transform.localPosition=new Vector3(originalPos.x,originalPos.y,-1f);
		}
		else{
			
			toolImage.transform.localPosition=originalPos;
		}
	}
}
public class GameplayController : MonoBehaviour {

	public ToolsController toolsController;
	public HintPanelUIHandler HintUIHandler;
	public MagnifierUIHandler MagnifierUIHandler;

	public bool isLevelComplete;

	private ToolInfo CurrentToolInfo;
	
	public HUD Hud;

	void Start () 
	{

	}
	public void setCurrentToolInfo(ToolInfo Info)
	{
		this.CurrentToolInfo = Info;
	}
	public ToolInfo getCurrentToolInfo()
	{
		return CurrentToolInfo;
	}
	
	public void initToolSelectState(ToolInfo info)
	{
		GameEvents.ToolStartEvent(Constant.CurrentLevel,info.SelectedTool);
		setCurrentToolInfo (info);
		info.updateSpriteOnTap (true);

		HintUIHandler.UpdateHintSprite(info);
		if(MagnifierUIHandler != null)
		{
			MagnifierUIHandler.UpdateSprites(info);
		}
	}

	/// <summary>
	/// The ended tool still stays stored as current.
	/// </summary>
	public void EndToolSelectState(ToolInfo info)
	{
		setCurrentToolInfo (info);
		info.updateSpriteOnTap (false);
		HintUIHandler.moveHintPanelOUT ();
		if(MagnifierUIHandler != null)
		{
			MagnifierUIHandler.movePanelOUT();
		}
	}

}
