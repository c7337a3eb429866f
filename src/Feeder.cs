/*
 * When the feeder tool enters this trigger, it sends the dragged tool back, shows the feeder and
 * drop sprites and plays a three-drop animation before marking the tool done. Start hides both
 * sprites with hideColor. The Dropping coroutine moves FeederDrops 15 units left and down in local
 * space three times, playing a drop sound each time and hiding and resetting the drop between
 * runs. It then hides the feeder sprite and MoutStats and calls UpdateTickWithAnim.
 */
using UnityEngine;
using System.Collections;

public class Feeder : MonoBehaviour {
		
		public GameObject GO;
		public GameObject FeederDrops;
		public tk2dSprite MoutStats;
		public Color hideColor;
		public Color ShowColor;
		/// <summary>
		/// Set as soon as the sequence starts, so later entries of the feeder are ignored,
		/// including during the animation.
		/// </summary>
		private bool isMoved;
		
		private SoundManager soundManager;
		
		
		// Use this for initialization
		void Start ()
		{
				if (GameObject.FindGameObjectWithTag("SoundsManager") != null)
						soundManager = GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager>();
				
				GetComponent<tk2dSprite> ().color = hideColor;
				
				FeederDrops.GetComponent<tk2dSprite> ().color = hideColor;
        }

		void  OnTriggerEnter (Collider collider)
		{

				ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
				if (info != null)
				{
						// Snapping the tool back first ends its drag through backToOrignalPos, so
						// it cannot trigger again while the drops play.
						if (info.SelectedTool.ToString ().Equals (Constant.TOOLS.FEEDER.ToString ()) && !isMoved) {
								//back to orignal position
								GO.GetComponent<ToolTouchHandler> ().backToOrignalPos ();

								GetComponent<tk2dSprite> ().color = ShowColor;
						
								FeederDrops.GetComponent<tk2dSprite> ().color = ShowColor;
							
								StartCoroutine (Dropping (info));
						
								isMoved = true;
						}
        	
				}
		}

		IEnumerator Dropping (ToolInfo info)
		{

				MoutStats.gameObject.SetActive(true);
				

				playDropSound ();
				
				// Start point of the drop, restored after each run so every drop begins from the
				// same place.
				Vector3 pos1 = new Vector3 (FeederDrops.transform.localPosition.x, FeederDrops.transform.localPosition.y, FeederDrops.transform.localPosition.z);
				Vector3 pos2 = new Vector3 (pos1.x - 15, pos1.y - 15, pos1.z);
				
				iTween.MoveTo (FeederDrops, iTween.Hash ("position", pos2, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));
					
				// The 0.6 second tween finishes, then the drop rests for 0.2 seconds before it is
				// hidden.
				yield return new WaitForSeconds (0.8f);
				
				playDropSound ();
				
				FeederDrops.SetActive (false);
				FeederDrops.transform.localPosition = pos1;
						
				// A 0.3 second hidden gap separates drops, so each cycle lasts about 1.1 seconds
				// and the three drops about 3.3 seconds.
				yield return new WaitForSeconds (0.3f);
				
				FeederDrops.SetActive (true);
				
				iTween.MoveTo (FeederDrops, iTween.Hash ("position", pos2, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));
				
				yield return new WaitForSeconds (0.8f);
				
				playDropSound ();

				FeederDrops.SetActive (false);
				FeederDrops.transform.localPosition = pos1;
				
				yield return new WaitForSeconds (0.3f);
				
				FeederDrops.SetActive (true);
				
				iTween.MoveTo (FeederDrops, iTween.Hash ("position", pos2, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MoveInComplete"));
				
				yield return new WaitForSeconds (0.8f);
				
				playDropSound ();
				FeederDrops.SetActive (false);
				FeederDrops.transform.localPosition = pos1;
				
				yield return new WaitForSeconds (0.3f);
				// Only the feeder sprite goes back to hideColor; FeederDrops stays inactive.
				GetComponent<tk2dSprite> ().color = hideColor;
				
				MoutStats.gameObject.SetActive(false);
				
				// The tool is reported done only after the last drop, so the level check waits for
				// the whole animation.
				info.UpdateTickWithAnim ();	
					
				yield return new WaitForSeconds (0);
		}
		
		
		void playDropSound ()
		{
				if(soundManager!=null)
						soundManager.Dropfall ();
		}
}
