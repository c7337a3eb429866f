/*
 * Lets a tool be picked up by touch, dragged and returned to its resting local position on
 * release. OnTouchStart raycasts against this object's own collider and, on a hit, tells
 * GP_Controller the tool is selected. While held, the tool follows the pointer at a fixed depth
 * with screen-scaled offsets. backToOrignalPos, which Feeder also calls, restores the position,
 * ends the selection and re-enables the collider if it was turned off.
 */
using UnityEngine;

public class ToolTouchHandler : TouchHandler
{
	public GameplayController GP_Controller;
	
	[SerializeField]
	private GameObject dyerEffect;
	private Color hairColor;
	
	
	
	public Vector3 orignalPosition;
	
	protected bool isClicked;
	
	public float DragPositionOffsetX;
	public float DragPositionOffsetY;	
	
	public bool isColliderDisable;
	public GameObject effect;
	private float selectedZ = -7f;

	protected virtual void  Start ()
	{
		
		cam = GameObject.Find ("tk2dCamera").GetComponent<Camera>();
		
		hairColor = new Color (0, 0, 0);
		
	} 

	protected override void OnTouchStart (Vector3 tapPositon, ScreenTouchType touchType)
	{
	
		Ray ray = cam.ScreenPointToRay (tapPositon);
		RaycastHit hit;
		
		// TouchHandler polls input on every instance, so every tool sees each press; this
		// collider-only raycast keeps just the touched one.
		if (collider.Raycast (ray, out hit, 100000000.0f)) {
				
				GP_Controller.initToolSelectState (GetComponent<ToolInfo>());
				isClicked = true;
				
				// Turning the collider off while dragging is optional per tool; backToOrignalPos
				// turns it back on.
				if(isColliderDisable)
				collider.enabled = false;
				
				
				return;
				
		}
		

	}

	protected override  void OnTouchMoved (Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType)
	{
	
		if (isClicked) {
				
				tapPosition = cam.ScreenToWorldPoint (tapPosition);
				// The offsets scale with screen pixels before being added to world coordinates.
				// For example, 0.001 × 1080 pixels shifts x by 1.08 units.
				transform.position = new Vector3 (tapPosition.x+(DragPositionOffsetX*Screen.width),tapPosition.y + (DragPositionOffsetY*Screen.height),selectedZ);
		}
	}
	
	protected override void  OnTouchEnd (Vector3 tapPosition, float duration, ScreenTouchType touchType)
	{
			if (isClicked) {
					backToOrignalPos ();
			}
	}
	
	public void backToOrignalPos()
	{
			isClicked = false;
			// orignalPosition is restored as a local position, so it must be set in the parent's
			// space.
			transform.localPosition = orignalPosition;
			
			GP_Controller.EndToolSelectState (GetComponent<ToolInfo>());
			
			if(isColliderDisable)
			collider.enabled = true;
			
	}
	

		     
	
	void Update()
	{
		if(isClicked)
		{
		}
	}
	
	
		
}
