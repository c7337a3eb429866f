/*
 * Drags this object with the pointer while held and puts it back at its starting world position on
 * release. There is no hit test here, so a press anywhere on screen starts the drag. The object's
 * z is kept while it moves.
 */
using UnityEngine;

public class TouchDrag : TouchHandler
{
	private Vector3 orignalPosition;
	
	protected bool isClicked;
	
	public float DragPositionOffsetX;
	public float DragPositionOffsetY;

	protected virtual void  Start ()
	{
			// The start position is captured in world space once, at Start.
			orignalPosition = transform.position;
			
			cam = GameObject.Find ("tk2dCamera").GetComponent<Camera>();
		
	} 

	protected override void OnTouchStart (Vector3 tapPositon, ScreenTouchType touchType)
	{
			isClicked = true;
	}

	protected override  void OnTouchMoved (Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType)
	{
			if (isClicked) {
					tapPosition = cam.ScreenToWorldPoint (tapPosition);
					transform.position = new Vector3 (tapPosition.x+(DragPositionOffsetX*Screen.width),tapPosition.y + (DragPositionOffsetY*Screen.height), transform.position.z);
			}
	}
	
	protected override void  OnTouchEnd (Vector3 tapPosition, float duration, ScreenTouchType touchType)
	{
			if (isClicked) {
					isClicked = false;
					transform.position = orignalPosition;
			}
	}
}
