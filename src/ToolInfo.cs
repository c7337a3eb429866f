/*
 * Holds one tool's identity and completion state and plays its completion feedback.
 * UpdateTickWithAnim logs the tool-complete event, sets isDone, shows the tick and starts
 * scaleUpDown. That coroutine plays the tick sound, pulses the tick with the star effect on the
 * first completion, and tweens the tick to tickTargetPos. After 0.1 seconds it asks the
 * ToolsController whether the level is complete. updateSpriteOnTap swaps the sprite for the
 * pressed or released state by tool type.
 */
using UnityEngine;
using System.Collections;

public partial class ToolInfo : MonoBehaviour
{
	public Constant.TOOLS SelectedTool;
	public ToolsController toolsController;
	
	/// <summary>
	/// Read by ToolsController.IsLevelComplete; the level counts as complete only when every tool
	/// in its collection has this set.
	/// </summary>
	public bool isDone;
	/// <summary>
	/// Makes the pulse and star effect play only once, even if completion is reported again; the
	/// tick move and the level check still run on every call.
	/// </summary>
	public bool isAnimDone;
	
	public GameObject tickGO;
	public Vector3 tickTargetPos;
	public GameObject startsAnim;

		void Start ()
		{
				// The tick stays hidden until the tool is completed.
				tickGO.SetActive (false);

		}

		public void  UpdateTickWithAnim ()
		{
			GameEvents.ToolCompleteEvent(Constant.CurrentLevel, SelectedTool);
		
			isDone = true;
			
			tickGO.SetActive (true);
			StartCoroutine (scaleUpDown (tickGO));
		
		}

		IEnumerator scaleUpDown (GameObject go)
		{
				if(GameObject.FindGameObjectWithTag("SoundsManager") != null)
					if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
				 GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Tick();
				
				
				if(!isAnimDone)
				{
				
						startsAnim.SetActive(true);
						// The pulse component runs for 1 second, then the original scale is
						// restored before it is disabled, so the tick does not stop mid-pulse at
						// an odd size.
						go.GetComponent<ScaleUpDownAnimationDone>().enabled = true;
						yield return new WaitForSeconds (1f);	
						go.GetComponent<ScaleUpDownAnimationDone>().SetOrignalScale ();	
						go.GetComponent<ScaleUpDownAnimationDone>().enabled = false;		
				
						startsAnim.SetActive(false);
				}
				
				isAnimDone = true;
		
				// add OnComplete: "MoveInComplete" as parameter to call a function when animation end
				iTween.MoveTo (go.gameObject, 
				iTween.Hash ("position", tickTargetPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", "MoveInComplete"));		
			
				
				// isDone is already set before this point, so the level check below counts this
				// tool as finished.
				yield return new WaitForSeconds (0.1f);
				
				
				toolsController.CheckForlevelComplete();
		}

		public void  updateSpriteOnTap (bool isDown)
		{
				// updateToolImageOnTap runs first for every tool. Only the tools listed below then
				// get an explicit pressed or released sprite, and any other tool gets nothing
				// further here.
				updateToolImageOnTap (isDown);
				//depending on tool update image
				if (SelectedTool.ToString ().Equals (Constant.TOOLS.TOWEL.ToString ()))
				{
					if (isDown) {
							// Sprite names must exist in the sprite's collection.
							GetComponent<tk2dSprite> ().SetSprite ("used-towel");
					} else {
							GetComponent<tk2dSprite> ().SetSprite ("towel");
					}
						
				}

				else if (SelectedTool.ToString ().Equals (Constant.TOOLS.BLUSHON.ToString ()))
				{
					if (isDown) {
							GetComponent<tk2dSprite> ().SetSprite ("sponge");
					} else {
							GetComponent<tk2dSprite> ().SetSprite ("face-powder");
					}
						
				}

				else if (SelectedTool.ToString ().Equals (Constant.TOOLS.POWDER.ToString ()))
				{
					if (isDown) {
							GetComponent<tk2dSprite> ().SetSprite ("acne-cleaner");
					} else {
							GetComponent<tk2dSprite> ().SetSprite ("powder");
					}
						
				}
				else if (SelectedTool.ToString ().Equals (Constant.TOOLS.UNDERWEAR.ToString ()))
				{
					if (isDown) {
							GetComponent<tk2dSprite> ().SetSprite ("underwear_donw");
					} else {
							GetComponent<tk2dSprite> ().SetSprite ("underwear");
					}
						
				}
				else if (SelectedTool.ToString ().Equals (Constant.TOOLS.SYRUP_SPOON.ToString ()))
				{
					if (isDown) {
							GetComponent<tk2dSprite> ().SetSprite ("spoon");
					} else {
							GetComponent<tk2dSprite> ().SetSprite ("syrup");
					}
						
				}
				else if (SelectedTool.ToString ().Equals (Constant.TOOLS.FEEDER.ToString ()))
				{
					if (isDown) {
							GetComponent<tk2dSprite> ().SetSprite ("feederOnState");
					} else {
							GetComponent<tk2dSprite> ().SetSprite ("feeder");
					}
						
				}		
				else if (SelectedTool.ToString ().Equals (Constant.TOOLS.THREAD_CAT.ToString ()))
				{
					// THREAD_CAT and THREAD use the same pair of sprites.
					if (isDown) {
							GetComponent<tk2dSprite> ().SetSprite ("thread_needle");
					} else {
							GetComponent<tk2dSprite> ().SetSprite ("thread");
					}
						
				}				
				else if (SelectedTool.ToString ().Equals (Constant.TOOLS.THREAD.ToString ()))
				{
					if (isDown) {
							GetComponent<tk2dSprite> ().SetSprite ("thread_needle");
					} else {
							GetComponent<tk2dSprite> ().SetSprite ("thread");
					}
						
				}	
						
					
		}
}
