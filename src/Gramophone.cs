/*
 * A hidden sprite that reacts once to the harp tool. When a collider whose ToolInfo names HARP
 * enters, it sends the dragged Tool back, shows itself and starts moveToPosition. That coroutine
 * shifts the sprite by the margins over one second, plays the gramophone sound and starts a
 * scale-pulse animation. After ten seconds it ticks the tool and hides the sprite again.
 */
using UnityEngine;
using System.Collections;

public class Gramophone : MonoBehaviour {
public GameObject Tool;
public int MoveMarginY;
public int MoveMarginX;
public Color hideColor,ShowColor;


// Use this for initialization
	void Start () {
	this.GetComponent<tk2dSprite>().color = hideColor;
	}

	private bool isMoved=false;
	void OnTriggerEnter(Collider collider)
	{
		ToolInfo info=collider.gameObject.GetComponent<ToolInfo>();
		// The check compares enum names as strings; isMoved stops a new run once the first has
		// started.
		if(info!=null && info.SelectedTool.ToString().Equals(Constant.TOOLS.HARP.ToString()) && !isMoved)
		{

		Tool.GetComponent<ToolTouchHandler>().backToOrignalPos();
		this.GetComponent<tk2dSprite>().color = ShowColor;
		StartCoroutine(moveToPosition(info));
		}

	}

	private IEnumerator moveToPosition(ToolInfo info)
	{
		// isMoved is set as the run starts, so a second harp drop during it does not tick again.
		if(!isMoved)
		{
		isMoved=true;
		// The move is local; for example margins 20 and 10 from local (100, 50) give (120, 60).
		Vector3 pos1 = new Vector3(transform.localPosition.x + MoveMarginX, transform.localPosition.y+MoveMarginY, transform.localPosition.z);

		iTween.MoveTo(gameObject, iTween.Hash("position", pos1,"time",1.0f,"islocal",true,"easetype",iTween.EaseType.linear
		             ,"oncomplete","MoveInComplete"));

		yield return new WaitForSeconds(1f);


		if(GameObject.FindGameObjectWithTag("SoundsManager")!=null
			&& GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>()!=null)
		{
			GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Gramophone();
		}

		// animateChild is started without waiting, so the pulses run alongside the ten-second
		// wait. Twelve cycles of 0.4 plus 0.4 seconds take 9.6 seconds, so they end just before
		// the tick.
		StartCoroutine(animateChild());

		yield return new WaitForSeconds(10f);

		info.UpdateTickWithAnim();
		this.GetComponent<tk2dSprite>().color = hideColor;
		}

		yield return new WaitForSeconds(0f);
	}



	private IEnumerator animateChild()
	{
		for(int i=0;i<12;i++)
		{

			// Each pulse picks a new random stretch, wider in y (1.3 to 1.5) than in x (1.05 to
			// 1.3).
			iTween.ScaleTo(gameObject, new Vector3(Random.Range(1.05f,1.3f),Random.Range(1.3f,1.5f),1), 0.4f);
			yield return new WaitForSeconds(0.4f);
			iTween.ScaleTo(gameObject, new Vector3(1f,1f,1f), 0.4f);
			yield return new WaitForSeconds(0.4f);
		}

		yield return new WaitForSeconds(0f);
	}

}
