/*
 * Base class that turns mouse button 0 into start, move, long-press and end callbacks for
 * subclasses. LateUpdate polls every frame. The first held frame calls OnTouchStart, and later
 * held frames run the long-press check and then OnTouchMoved. The first released frame after a
 * touch calls OnTouchEnd and then resets the state. Positions, deltas and duration are
 * screen-space values kept in fields across frames, and cam is used only by the raycast helpers
 * and subclasses.
 */
using UnityEngine;

public abstract class TouchHandler : MonoBehaviour
{
	  private Vector3 initialMousePos = Vector3.zero;
      private Vector3 currMousePos = Vector3.zero;
      private Vector3 prevMousePos = Vector3.zero;
      private Vector3 deltaMove = Vector3.zero;
		
		[SerializeField]
		protected Camera cam;
		
		private bool touchStarted;
		private bool touchIsMoving;
		private bool touchEnded;
		private float touchStartTime;
		private float duration;
		/// <summary>
		/// If true, OnTouchMoved fires on every held frame; if false, only on frames where the
		/// pointer moved.
		/// </summary>
		public bool isTouchMovedConstantlyCalled;
		
		 private ScreenTouchType touchType;
		
		[SerializeField]		
		protected float touchLongTriggTime;
		[SerializeField]
		protected float touchLongSensitivity = 20f;
		private bool touchLongIsDone;
		public ScreenTouchType TouchType {
		get { return touchType;}
		set { touchType = value;}
		}
		
		public Camera Cam {
		get { return cam;}
		set { cam = value;}
		}
		
		public bool IsTouchMovedConstantlyCalled {
		get { return isTouchMovedConstantlyCalled;}
		set { isTouchMovedConstantlyCalled = value;}
		}

      public enum ScreenTouchType
      {
            TouchNormal = 0,
            TouchLong = 1
      }

      protected abstract void OnTouchStart(Vector3 tapPositon, ScreenTouchType touchType);
      
      protected abstract void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType);
      
      protected abstract void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType);

      protected virtual void OnTouchLong()
      {
      } 
      
      public Vector3 ConvertScreenToWorld(Vector3 tapPosition)
      {
      		return cam.ScreenToWorldPoint(tapPosition);
               
      }
      
      public GameObject GetTouchedGameObj(Vector3 tapPosition)
      {
            if (cam != null)
            {

                  RaycastHit hitInfo;
                  
                  // The ray runs as far as the camera's far plane and returns only the nearest
                  // object hit.
                  if (Physics.Raycast(cam.ScreenPointToRay(tapPosition),out hitInfo,cam.far))
                  {
                        return hitInfo.transform.gameObject;
                  }
                  return null;
            }
            return null;
      }
      
      public GameObject[] GetTouchedGameObjs(Vector3 tapPosition)
      {
            if (cam != null)
            {

                  // Casts from tapPosition itself along world +z rather than through the camera.
                  // It returns null, not an empty array, when nothing is hit.
                  RaycastHit[] hitInfos = Physics.RaycastAll(tapPosition,Vector3.forward,cam.far);
                  
                  if (hitInfos.Length > 0)
                  {	GameObject[] hitObjs = new GameObject[hitInfos.Length];
                  
                        for(int i = 0;i<hitInfos.Length;i++)
                        {
                            hitObjs[i] = hitInfos[i].transform.gameObject;
                        }
                        return hitObjs;
                  }
                  return null;
            }
            return null;
      }


      private void LateUpdate()
      {
      
            currMousePos = Input.mousePosition;
            
            // Measured from the current touch's start time, so it is meaningful only once a touch
            // has started.
            duration = Time.time - touchStartTime;

            // For example, a pointer at (100,50) last frame and (104,50) now gives a delta of
            // (4,0,0).
            deltaMove = currMousePos - prevMousePos;

            if (Input.GetMouseButton(0) && !touchStarted)
            {
                  currMousePos = Input.mousePosition;

                  touchStarted = true;
                  // Both the previous and initial positions are set to the start point, so the
                  // first move delta and the long-press distance are measured from there.
                  prevMousePos = currMousePos;
                  initialMousePos = currMousePos;
                  touchStartTime = Time.time;

                  OnTouchStart(currMousePos, touchType);
            }
            else if (Input.GetMouseButton(0) && touchStarted)
            {
                  touchIsMoving = true;

                  // The long-press check runs before OnTouchMoved, so that callback already sees
                  // TouchLong on the frame it is detected.
                  SetTouchTypeAndTriggerEvent();

                  prevMousePos = currMousePos;

                  if (isTouchMovedConstantlyCalled)
                  {
                        OnTouchMoved(currMousePos, deltaMove, duration, touchType);
                  }
                  else
                  {
                        if (deltaMove != Vector3.zero)
                              OnTouchMoved(currMousePos, deltaMove, duration, touchType);
                  }
            }
            else if (! Input.GetMouseButton(0))
            {
                  // Runs only on the first released frame after a touch; later idle frames skip it
                  // because the reset clears both flags.
                  if (touchStarted || touchIsMoving)
                  {
                        // OnTouchEnd receives the type the touch had; the state is reset after it.
                        OnTouchEnd(currMousePos, duration, touchType);
                        ResetAllVarOnTouchEnd();
                  }
            }
      }

      private void SetTouchTypeAndTriggerEvent()
      {
            // This is the distance right now, not the largest distance reached, so a pointer that
            // wanders and comes back inside the radius still qualifies.
            float maxMovement = Vector3.Distance(initialMousePos, currMousePos);
            if (!touchLongIsDone && maxMovement <= touchLongSensitivity
                  && duration >= touchLongTriggTime)
            {
                  touchType = ScreenTouchType.TouchLong;
                  OnTouchLong();
                  // Lets OnTouchLong fire at most once per touch; touchType stays TouchLong until
                  // the reset at release.
                  touchLongIsDone = true;
            }
      }

      private void ResetAllVarOnTouchEnd()
      {
            touchStarted = false;
            touchIsMoving = false;
            touchLongIsDone = false;
            // Resetting the type means the next touch starts as TouchNormal, whatever the last one
            // was.
            touchType = ScreenTouchType.TouchNormal;
            prevMousePos = Vector3.zero;
            initialMousePos = Vector3.zero;
      }


}
