using UnityEngine;
using System.Collections;

/// <summary>
/// One stitch among siblings under a shared parent. A THREAD or THREAD_CAT tool touching it shows
/// this sprite and TargerGO and then runs checkupAllForDone. That method marks this stitch done,
/// counts the done Stitch components under the parent, and when all are done it sends the tool
/// back, ticks it and hides both scars three seconds later.
/// </summary>
public class Stitch : MonoBehaviour {
public GameObject GO;
public Color hideColor,ShowColor;
public GameObject TargerGO;
public GameObject chScar;
public GameObject mgScar;
public SwitchTwoObjects twoface;


	// Use this for initialization
	void Start () {
	this.GetComponent<tk2dSprite>().color = hideColor;
	}



	
	void OnTriggerEnter(Collider collider)
	{
	// The ToolInfo is taken from the parent of the touching collider, so the collider has to be a
	// child of the tool object.
	ToolInfo info=collider.gameObject.transform.parent.gameObject.GetComponent<ToolInfo>();
		if(info!=null && info.SelectedTool.ToString().Equals(Constant.TOOLS.THREAD.ToString()))
		{
		this.GetComponent<tk2dSprite>().color = ShowColor;

		if(TargerGO!=null && TargerGO.GetComponent<tk2dSprite>()!=null)
		{
		TargerGO.GetComponent<tk2dSprite>().color=ShowColor;
		}
		checkupAllForDone(info);
		}


		else if(info!=null && info.SelectedTool.ToString().Equals(Constant.TOOLS.THREAD_CAT.ToString()))
		{
			this.GetComponent<tk2dSprite>().color = ShowColor;
			
			if(TargerGO!=null && TargerGO.GetComponent<tk2dSprite>()!=null)
			{
				TargerGO.GetComponent<tk2dSprite>().color=ShowColor;
			}
			checkupAllForDone(info);
		}
	}


	private bool isDone;
	private void checkupAllForDone(ToolInfo info)
	{

		if(twoface!=null)
		{
		// This runs on every matching touch, including repeat touches on a stitch that is already
		// done.
		twoface.showClose(4f);
		}

		if(GameObject.FindGameObjectWithTag("SoundsManager")!=null
			&& GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
		{
			GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Stitch();
		}

		// The previous state is kept before isDone is set, so the completion check can tell a
		// first touch from a repeat.
		bool wasDone=isDone;
		isDone=true;
		// GetComponentsInChildren includes only active objects by default, so inactive stitches
		// are not counted. For example, with three stitches, the second touch gives 2 of 3 and the
		// third gives 3 of 3.
		Stitch[] childs=transform.parent.GetComponentsInChildren<Stitch>();
		int count=0;
		for(int i=0;i<childs.Length;i++)
		{
			if(childs[i].isDone)
				count++;

		}

		// Only the touch that finishes the last stitch ticks; touching a finished stitch again
		// does not run the tick, return and scar hiding twice.
		if(count == childs.Length && !wasDone)
		{
			GO.GetComponent<ToolTouchHandler>().backToOrignalPos();

			info.UpdateTickWithAnim();

			StartCoroutine(hideScar())	;

		}
	
	}

	private IEnumerator hideScar()
	{

		yield return new WaitForSeconds(3f);
		
		if(chScar!=null)
		{
			chScar.SetActive(false);
		}

		if(mgScar!=null)
		{
			mgScar.SetActive(false);
		}
	}
}
