using UnityEngine;
using System.Collections;

/// <summary>
/// A drop target for the tool held by GO. Start reads that tool's type and looks up the sound
/// manager. The first time a collider with a matching ToolInfo enters, doneTask plays a
/// type-specific sound, sends GO back, shows this sprite and starts moveToPosition. That coroutine
/// applies any special effect, slides the sprite and ticks the tool 0.3 seconds later.
/// </summary>
public class PlacementObject : MonoBehaviour {
	public GameObject GO;
	public int MoveMargin;
	public int MoveMarginX;

	public Color hideColor,ShowColor;

	private Constant.TOOLS  toolType;
	// Use this for initialization
	void Start () 
	{
	if (GameObject.FindGameObjectWithTag ("SoundsManager") != null) {
			soundManager=GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager>();
		}

	GetComponent<tk2dSprite>().color=hideColor;
	// The expected tool type is read once here, so GO must carry a ToolInfo when Start runs.
	toolType=GO.GetComponent<ToolInfo>().SelectedTool;
	}

	private bool IsDone=false;
	void OnTriggerEnter(Collider collider)
	{
		ToolInfo info=collider.gameObject.GetComponent<ToolInfo>();
		if(info!=null && info.SelectedTool.ToString().Equals(toolType.ToString()) && !IsDone)
		{
		doneTask(info);
			// IsDone is never reset, so each target completes only once.
			IsDone=true;
		}

	}

	private SoundManager soundManager;
	private void doneTask(ToolInfo info)
	{
		// soundManager is looked up once in Start and stays null if no object is tagged
		// SoundsManager, in which case no sound plays.
		if(soundManager!=null)
		{
			playSound(toolType,soundManager);
		}

		GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
		GetComponent<tk2dSprite>().color=ShowColor;
		StartCoroutine(moveToPosition(info));
	}



	private IEnumerator moveToPosition(ToolInfo info)
	{
		SpecialEffect(toolType);
		// X moves by plus MoveMarginX and Y moves by minus MoveMargin. For example, margins 5 and
		// 10 from local (0, 0) give (5, -10).
		Vector3 pos1 = new Vector3(transform.localPosition.x + MoveMarginX, transform.localPosition.y-MoveMargin, transform.localPosition.z);

		iTween.MoveTo(gameObject, iTween.Hash("position", pos1,"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear
			             ,"oncomplete","MoveInComplete"));
		
		yield return new WaitForSeconds(0.3f);

		info.UpdateTickWithAnim();

		yield return new WaitForSeconds(0f);
	}

	/// <summary>
	/// Only CAGE gets its own sound; EARING and every other type play DressChange.
	/// </summary>
	private void playSound(Constant.TOOLS toolType, SoundManager soundManager)
	{
		switch(toolType)
		{
		case Constant.TOOLS.EARING:
			soundManager.DressChange();
			break;

		case Constant.TOOLS.CAGE:
			soundManager.Cagein();
			break;

		default:
			soundManager.DressChange();
			break;
		}
	}


	/// <summary>
	/// Only CAGE has an effect, and only when secondFace is assigned; it calls showClose with 5
	/// seconds.
	/// </summary>
	private void SpecialEffect(Constant.TOOLS toolType)
	{
		switch(toolType)
		{
		case Constant.TOOLS.CAGE:
			{
				
				if(this.secondFace!=null)
				{
					secondFace.showClose(5f);

				}
				
			}
			break;

		default:
			break;
		}
	}


	public SwitchTwoObjects secondFace;


}
