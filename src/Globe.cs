/*
 * Fades a tk2d sprite in once the globe tool touches its trigger, then marks GO's tool as done.
 * OnTriggerEnter plays the globe sound and sets startFadeIN, and Update raises alpha every frame
 * until it passes 1. isDone keeps a second touch from starting the fade again.
 */
using UnityEngine;

public class Globe : MonoBehaviour {
		
		public GameObject GO;
		public Color hideColor;
		public Color ShowColor;
		private bool startFadeIN;
		private bool isDone;
		
		public float offset = 1f;
		public float intensity = 0.5f;
		// Use this for initialization
		void Start ()
		{
				GetComponent<tk2dSprite> ().color = hideColor;
        }

		void  OnTriggerEnter (Collider collider)
		{

				ToolInfo info = collider.gameObject.GetComponent<ToolInfo>();
				if (info != null)
				{	
						if (info.SelectedTool.ToString ().Equals (Constant.TOOLS.GLOBE.ToString ()) && !isDone) {
							if(GameObject.FindGameObjectWithTag("SoundsManager") != null)
								if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
								GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Globe();
								startFadeIN = true;
								isDone = true;
						}
				}
		}
		
		void Update()
		{
				if(startFadeIN)
				{
						tk2dSprite sprite = GetComponent<tk2dSprite> ();
						
						if (sprite != null) 
						{
								Color col = sprite.color;
								// Starting from alpha 0, the defaults add 0.5 per second, so the
								// fade takes about 2 seconds.
								col.a += intensity * Time.deltaTime * offset;
						
								if (col.a > 1)
								{
										// Completion fires only when alpha passes 1; clearing
										// startFadeIN stops Update from firing it again.
										col.a = 1;
										//update effect of done by highlight the hair tool
										GO.GetComponent<ToolInfo>().UpdateTickWithAnim ();	
										
										startFadeIN = false;
										
									
								}
								
								if (col.a < 0)
		            				col.a = 0;
									
								sprite.color = col;
								
						}
				}
		}
}
