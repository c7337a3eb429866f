/*
 * Fades a tk2d sprite's alpha in or out while the matching tool's collider stays inside this
 * trigger. It reports completion to that tool once every FadeEffect under the same parent has
 * finished. Start caches the sound manager and the tool type to match from Tool, and hides the
 * sprite first for a fade-in. OnTriggerEnter plays a per-tool sound, and OnTriggerStay steps the
 * alpha by intensity × deltaTime × offset, copying the colour onto BehindGO's sprite too. Reaching
 * either alpha bound sets isDone, which stops further sound and fading.
 */
using UnityEngine;

public class FadeEffect : MonoBehaviour
{

		public GameObject BehindGO;
		public GameObject Tool;
		public Constant.FADETYPE FadeType;
		public Color hideColor;
		public Color ShowColor;
		/// <summary>
		/// Set once this fade reaches its bound; it blocks further sound and fading and is counted
		/// by sibling effects in checkupAllForDone.
		/// </summary>
		private bool isDone;
		
		public float offset = 1f;
		public float intensity = 0.5f;
		Constant.TOOLS tooltype;
		
		private  SoundManager soundManager;

		void Start ()
		{
				
				if(GameObject.FindGameObjectWithTag("SoundsManager") != null)
						soundManager = GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>();
		
				// The tool type is read once here, so changing the Tool's SelectedTool later does
				// not change which tool this effect answers to.
				tooltype = Tool.GetComponent<ToolInfo> ().SelectedTool;
				
				// Only fade-in effects start hidden; a fade-out keeps whatever colour the sprite
				// already has.
				if(FadeType.ToString().Equals(Constant.FADETYPE.FADE_IN.ToString()))
				{
						GetComponent<tk2dSprite> ().color = hideColor;
				}
				
        }

		void  OnTriggerEnter (Collider collider)
		{
				
				ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
				if (info != null) {
				
						// Sound is tied to entry, so it plays once per contact rather than every
						// physics step.
						if (info.SelectedTool.ToString ().Equals (tooltype.ToString ()) && !isDone) {
								
								if(soundManager != null)
								playSound(tooltype,soundManager);
						}
						
				}
		}

		void  OnTriggerStay (Collider collider)
		{
				ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
				if (info != null) {
						if (info.SelectedTool.ToString ().Equals (tooltype.ToString ()) && !isDone) {
								if (FadeType.ToString ().Equals(Constant.FADETYPE.FADE_IN.ToString()))
								FadeInGO (info);
								else
								FadeOutGO (info);
						}

				}
		}

		void  FadeOutGO (ToolInfo info)
		{
				tk2dSprite sprite = GetComponent<tk2dSprite> ();

				tk2dSprite behindSprite = null;
				
				if(BehindGO != null)
				behindSprite = BehindGO.GetComponent<tk2dSprite> ();
				
				if (sprite != null) {
						Color col = sprite.color;
						// With the defaults intensity 0.5 and offset 1, each second of contact
						// removes 0.5 alpha, so a full fade from 1 to 0 takes about 2 seconds of
						// contact.
						col.a -= intensity * Time.deltaTime * offset;
						if (col.a > 1)
						col.a = 1;
						// Completion fires only once alpha goes below zero; the value is then
						// clamped so the sprite ends fully transparent.
						if (col.a < 0) {
								col.a = 0;
								//update effect of done by highlight the hair tool
								
								checkupAllForDone(info);
								
						}
						sprite.color = col;
						
						// The whole colour, not just alpha, is copied, so the behind sprite takes
						// on this sprite's RGB as well.
						if(behindSprite != null)
						behindSprite.color = col;
				}
		}
		

		void  FadeInGO (ToolInfo info)
		{
				tk2dSprite sprite = GetComponent<tk2dSprite> ();

				tk2dSprite behindSprite = null;
				
				if(BehindGO != null)
				behindSprite = BehindGO.GetComponent<tk2dSprite> ();
				
				if (sprite != null) {
						Color col = sprite.color;
						col.a += intensity * Time.deltaTime * offset;
						// Mirror of the fade-out bound: completion fires once alpha passes 1,
						// after which isDone stops OnTriggerStay from calling this again.
						if (col.a > 1)
							{
							col.a = 1;
							//update effect of done by highlight the hair tool
							
							checkupAllForDone(info);
							
							
							}
						if (col.a < 0)
            				col.a = 0;
						sprite.color = col;
						
						if(behindSprite != null)
						behindSprite.color = col;
				}
		}
		
		private void checkupAllForDone(ToolInfo info)
		{
								isDone = true;
								
								// Collects every FadeEffect under the parent, this one included,
								// so the object must have a parent.
								FadeEffect[] siblingEffect = transform.parent.GetComponentsInChildren<FadeEffect>();
								
								int doneCounter = 0;
								
								for (int i=0; i<siblingEffect.Length; i++) {
								
										if(siblingEffect[i].isDone)
										doneCounter++;
								
								}
								
								// Each finishing effect runs this check, and only the one that
								// brings the count up to the total fires the tick. For example,
								// with three siblings the first two completions do nothing and the
								// third calls UpdateTickWithAnim.
								if(doneCounter.Equals(siblingEffect.Length))
								{
										info.UpdateTickWithAnim();
								}
		}
		
		
		private void  playSound (Constant.TOOLS toolType, SoundManager soundManager)
		{
			// Razor and brush have their own sounds; every other tool falls through to Rub.
			switch (tooltype) {
			
			case Constant.TOOLS.SHAVING_RAZOR:
					soundManager.Raser ();
					break;
					
					
			case Constant.TOOLS.HAIR_BRUSH:
					soundManager.Brush ();
					break;

			default:
					soundManager.Rub ();
					break;
			
			}
	}

}
