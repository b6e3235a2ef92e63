/*
 * Walks through every current touch each frame. A touch over this object's GUITexture sends
 * OnTouchBegan, OnTouchEnded or OnTouchMoved by phase, and any touch sends OnTouchMovedAnyWhere or
 * OnTouchEndedAnyWhere. The messages go to components on this same object, and currTouch holds the
 * index being handled so receivers can read it.
 */
using UnityEngine;

public class TouchButton : MonoBehaviour
{
	public int currTouch = 0;
	
	Ray ray = new Ray ();
	RaycastHit rayCast = new RaycastHit ();



	public void Update ()
	{
		if ( Input.touches.Length <= 0 ) 
		{
			//No Touch
		} 
		else 
		{
			for ( int i = 0 ; i < Input.touchCount ; i++) 
			{
				currTouch = i;

				// Touches on the GUITexture also reach the switch below, so a moved touch there
				// gets both OnTouchMoved and OnTouchMovedAnyWhere.
				if ( guiTexture != null ) 
				{
					//GUITextue Hit test
					if ( guiTexture.HitTest ( Input.GetTouch ( i ).position ) ) 
					{ 
						if ( Input.GetTouch ( i ).phase == TouchPhase.Began ) 
						{
							SendMessage ( "OnTouchBegan" );
						}
						
						if ( Input.GetTouch ( i ).phase == TouchPhase.Ended ) 
						{  
							SendMessage ( "OnTouchEnded" );
						}
						
						if ( Input.GetTouch ( i ).phase == TouchPhase.Moved ) 
						{
							SendMessage ( "OnTouchMoved" );
						}
						
						if ( Input.GetTouch ( i ).phase == TouchPhase.Stationary ) 
						{
						}
					}
				} 
				
				// Builds the ray from the touch through the main camera; it feeds the
				// Physics.Raycast calls below, which fill rayCast.
				ray.origin = Camera.mainCamera.ScreenPointToRay ( Input.GetTouch ( i ).position ).origin ;
				ray.direction = Camera.mainCamera.ScreenPointToRay ( Input.GetTouch ( i ).position ).direction ;
				
				switch ( Input.GetTouch ( i ).phase ) 
				{
						//TouchBegan
					case TouchPhase.Began :
						if ( Physics.Raycast ( ray , out rayCast ) ) 
						{

						}
						break;

						//TouchMove
					case TouchPhase.Moved :
						SendMessage ( "OnTouchMovedAnyWhere" );
						if ( Physics.Raycast ( ray , out rayCast ) ) 
						{
            
						}
						break;
						
					
						//TouchEnd
					case TouchPhase.Ended :
						SendMessage ( "OnTouchEndedAnyWhere" );
						
						if ( Physics.Raycast ( ray , out rayCast ) ) 
						{

						}
						break;
				
						//TouchStationary
					case TouchPhase.Stationary :
						if ( Physics.Raycast ( ray , out rayCast ) ) 
						{

						}
						break;
				}
			}
		}
	}
}
