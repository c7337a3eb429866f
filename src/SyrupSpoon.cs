using UnityEngine;
using System.Collections;

/// <summary>
/// Animates feeding syrup the first time the SYRUP_SPOON tool enters. It sends GO back, shows the
/// spoon and runs changeSpoon. That coroutine shows the mouth sprite, swaps in spoon_empty after
/// 1.6 seconds, plays the spoon sound and hides the spoon 0.5 seconds later, and 0.2 seconds after
/// that restores the spoon sprite, hides the mouth and ticks the tool.
/// </summary>
public class SyrupSpoon : MonoBehaviour {
	public GameObject GO;
	public GameObject SYRUP_SPOON;
	public tk2dSprite MoutStats;
	public Color hideColor,ShowColor;
	
	// Use this for initialization
	void Start () 
	{
	SYRUP_SPOON.GetComponent<tk2dSprite>().color = hideColor;
	}
	
	private bool isMoved=false;
	void OnTriggerEnter(Collider collider)
	{
		ToolInfo info=collider.gameObject.GetComponent<ToolInfo>();
		if(info!=null && info.SelectedTool.ToString().Equals(Constant.TOOLS.SYRUP_SPOON.ToString()) && !isMoved)
		{		
		GO.GetComponent<ToolTouchHandler>().backToOrignalPos();
		SYRUP_SPOON.GetComponent<tk2dSprite>().color = ShowColor;

			StartCoroutine(changeSpoon(info));

			// isMoved is never reset, so later drops on this object are ignored.
			isMoved=true;
		}		
	}

	
	private IEnumerator changeSpoon(ToolInfo info)
	{

		MoutStats.gameObject.SetActive(true);

		yield return new WaitForSeconds(1.6f);

		// SetSprite looks the frame up by name, so spoon_empty and spoon must exist in the
		// sprite's collection.
		SYRUP_SPOON.GetComponent<tk2dSprite>().SetSprite("spoon_empty");

		yield return new WaitForSeconds(0.5f);

		if(GameObject.FindGameObjectWithTag("SoundsManager")!=null
			&& GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
		{
			GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Spoon();
		}

		SYRUP_SPOON.GetComponent<tk2dSprite>().color = hideColor;

		yield return new WaitForSeconds(0.2f);


		SYRUP_SPOON.GetComponent<tk2dSprite>().SetSprite("spoon");
		MoutStats.gameObject.SetActive(false);

		info.UpdateTickWithAnim();
		
		yield return new WaitForSeconds(0f);
	}
}
