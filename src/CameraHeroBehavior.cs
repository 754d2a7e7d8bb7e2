/*
 * Drives a camera that pans with WASD or a right-button drag, moves along z with F/V or the scroll
 * wheel, and can follow a target GameObject averaged with a team list. Each FixedUpdate first
 * rebuilds the allowed x/y rectangle from the current z, then applies input, then, in
 * FollowingObject state, eases toward the averaged target, with ChangingZ clamping the result.
 * Moves through ChangeLocation drop the camera back to Free, while assigning ZoomTarget switches
 * it to following. A separate box, mWorldBound, built from the camera's orthographic size and
 * refreshed by UpdateWorldWindowBound after key moves and MoveCameraToContainPoint, backs the
 * public queries that test or clamp other objects against the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class CameraHeroBehavior : MonoBehaviour {
	
/// <summary>
/// The scroll value is multiplied by this, and ChangeLocation then scales it again by deltaTime*40.
/// </summary>
public float ZoomSpeed = 50;
public float ChasingSpeed = 3;
/// <summary>
/// Each unit raises the follow height by 25.
/// </summary>
public int Maxroll;
/// <summary>
/// The lowest allowed z, and the point the pan rectangle shrinks to at that z.
/// </summary>
public Vector3 OriginalPosition = new Vector3(-15, 636, 18); 
/// <summary>
/// The four ZoomMax/Min X/Y limits are reached at z equal to ZoomMaxZ, and between the two z values
/// they grow linearly from OriginalPosition.
/// </summary>
public float ZoomMaxX = 132;
public float ZoomMinX = -162;
public float ZoomMaxY = 826; 
public float ZoomMinY = 613; 
/// <summary>
/// The Current* limits are recomputed at the start of every FixedUpdate, so values set from
/// elsewhere get overwritten.
/// </summary>
public float CurrentMaxX = -15;
public float CurrentMinX = -15;
public float CurrentMaxY = 636; 
public float CurrentMinY = 636;
public float CurrentZoomZ = 18;
public float ZoomMaxZ = 218;
/// <summary>
/// Team members whose positions are averaged with the zoom target while following.
/// </summary>
private ArrayList Targets = new ArrayList();

public enum CameraState
{
	Free, FollowingObject	
};

public enum WorldBoundStatus
{
	CollideTop, CollideLeft, CollideRight, CollideBottom, Outside, Inside	
};
			
public CameraState mCameraState;
/// <summary>
/// The fraction of the window's half-extents kept as a margin by MoveCameraToContainPoint.
/// </summary>
private const float kCameraSafeZone = 0.100000024f;

private Bounds mWorldBound;
private Vector2 mWorldMin;
private Vector2 mWorldMax;
private Vector2 mWorldCenter;

void Start()
{
    // A unit box used as a placeholder, whose center and size UpdateWorldWindowBound overwrites
    // right away.
    mWorldBound = new Bounds( Vector3.zero, Vector3.one );
	UpdateWorldWindowBound();

}
					
void FixedUpdate() {
	// Calculate Camera Area Normally
	
	CurrentZoomZ = transform.localPosition.z; 
	// With t = (z-18)/(218-18) and the default values: at z=18 the rectangle collapses to
	// (-15,636); at z=118 (t=0.5) x runs from -88.5 to 58.5 and y from 624.5 to 731; at z=218 it
	// reaches the full -162..132 and 613..826.
	CurrentMaxX = OriginalPosition.x+((transform.localPosition.z-OriginalPosition.z)/(ZoomMaxZ-OriginalPosition.z))*(ZoomMaxX-OriginalPosition.x); 
	CurrentMinX = OriginalPosition.x-((transform.localPosition.z-OriginalPosition.z)/(ZoomMaxZ-OriginalPosition.z))*Mathf.Abs(ZoomMinX-OriginalPosition.x); 
	CurrentMaxY = OriginalPosition.y+((transform.localPosition.z-OriginalPosition.z)/(ZoomMaxZ-OriginalPosition.z))*Mathf.Abs(ZoomMaxY-OriginalPosition.y); 
	CurrentMinY = OriginalPosition.y-((transform.localPosition.z-OriginalPosition.z)/(ZoomMaxZ-OriginalPosition.z))*Mathf.Abs(ZoomMinY-OriginalPosition.y); 
	//END Calculate Camera Area Normally		
						
	if ( Input.GetKey( KeyCode.W ) ) {
		// ChangeLocation scales this again by deltaTime*40 and sets the state to Free, and only
		// the moved axis is clamped here.
		ChangeLocation(30*Time.smoothDeltaTime*Vector3.up); 
		if(transform.localPosition.y > CurrentMaxY) transform.localPosition = new Vector3(transform.localPosition.x, CurrentMaxY, transform.localPosition.z); 
		UpdateWorldWindowBound();
	}
	if ( Input.GetKey( KeyCode.S ) ) {
		ChangeLocation(-30*Time.smoothDeltaTime*Vector3.up); 
		if(transform.localPosition.y < CurrentMinY) transform.localPosition = new Vector3(transform.localPosition.x, CurrentMinY, transform.localPosition.z); 
		UpdateWorldWindowBound();
	}
	if ( Input.GetKey( KeyCode.D ) ) {
		ChangeLocation(30*Time.smoothDeltaTime*Vector3.right); 
		if(transform.localPosition.x > CurrentMaxX) transform.localPosition = new Vector3(CurrentMaxX, transform.localPosition.y, transform.localPosition.z);
		UpdateWorldWindowBound();
	}
	if ( Input.GetKey( KeyCode.A ) ) {
		ChangeLocation(-30*Time.smoothDeltaTime*Vector3.right); 
		if(transform.localPosition.x < CurrentMinX) transform.localPosition = new Vector3(CurrentMinX, transform.localPosition.y, transform.localPosition.z);
		UpdateWorldWindowBound();
	}
	
	// F and V write localPosition directly, so unlike the other inputs they keep the following
	// state. ChangingZ clamps against the rectangle computed from the z at the start of this step.
	if(Input.GetKey(KeyCode.F)){
		transform.localPosition+=30*Time.smoothDeltaTime*new Vector3(0, 0, 1);
		ChangingZ();
		UpdateWorldWindowBound();
	}
	if(Input.GetKey(KeyCode.V)){
		transform.localPosition-=30*Time.smoothDeltaTime*new Vector3(0, 0, 1);
		ChangingZ();
		UpdateWorldWindowBound();
	}
	
	// new camera uses ( Mouse Scroll to zoom ) and ( Right Hold to Drag )
	// Held now but not at the last fixed step: a press, which GetMouseButtonDown can miss here.
	if ( Input.GetMouseButton(1) && !mRightButtonHeld ) {
		// Sets the start point so the first drag delta is zero instead of a jump from a stale
		// position.
		PreviousMousePosition = Input.mousePosition;  
	}
	mRightButtonHeld = Input.GetMouseButton(1);
			
	if ( Input.mousePresent ) {
		if ( Input.GetMouseButton(1) )	{	
			// Previous minus current means the camera moves opposite to the cursor, giving a
			// grab-and-drag feel.
			Vector3 VecDiff = PreviousMousePosition-Input.mousePosition;
			ChangeLocation(VecDiff);
			ChangingZ();
			PreviousMousePosition = Input.mousePosition;
		}
		
		float zoom = Input.GetAxis("Mouse ScrollWheel");
		if( Mathf.Abs(zoom) > 0.0f )	{
			// For example, a scroll of 0.1 gives 5, which becomes 4 units with a 0.02 s step
			// (5*0.02*40).
			ChangeLocation(new Vector3(0,0,zoom*ZoomSpeed));
			ChangingZ();
		}
				
	}
	// END OF new camera uses ( Mouse Scroll to zoom ) and ( Right Hold to Drag )
	
	switch( mCameraState )
	{
	case CameraState.Free:
	break;

	case CameraState.FollowingObject:
		// Unity's == also reports a destroyed GameObject as null, so a removed target ends the
		// follow.
		if ( mZoomRef == null )
		{
			mCameraState = CameraState.Free;
		}
		else
		{	
			Vector3 newPos = mZoomRef.transform.position; // Camera Target
			Vector3 newLocalPossition = new Vector3(newPos.x,newPos.y,newPos.z); // Sum Target with team
			float zpos = 217;
			int targetCount = 0; 
			// For example, a target at (0,0,0) and team members at (3,0,0) and (6,0,0) sum to
			// (9,0,0), and dividing by 3 gives (3,0,0).
			if(Targets.Count>0){ // Team
				foreach(GameObject target in Targets){
					newLocalPossition+=target.transform.position;// Sum Target with team
					targetCount++;
				}	
			}
			if(targetCount>0){ // Avg Camera Position
				newLocalPossition/=targetCount+1;
			}
			
			// zpos = 217 - 25*Maxroll.
			zpos-=Maxroll*25; // Camera Distance
			newPos= newLocalPossition; 

			newPos-=new Vector3(0,0,150); 
			// The height becomes 550 - zpos = 333 + 25*Maxroll (383 for Maxroll 2), and z is 150
			// behind the average. The next step moves ChasingSpeed/30 of the remaining distance, a
			// tenth at the default 3.
			newPos.y = 550-zpos; 
								
			// set new location	in here
			transform.position+= (newPos - transform.position)/30*ChasingSpeed; 

			// check bounce
			ChangingZ();				
		}
		break;
	}
}

/// <summary>
/// Setting the target switches to following, and setting it to null makes the next step return to
/// Free.
/// </summary>
public GameObject ZoomTarget
{
	get { return mZoomRef; }
	set
	{
		mZoomRef = value;
		mCameraState = CameraState.FollowingObject;		
	}
}

public Vector3 PreviousMousePosition;
private bool mRightButtonHeld;
public GameObject mZoomRef;
// Camera Moving
void ChangeLocation(Vector3 VecDiff) {
	// Any manual move through here cancels following.
	mCameraState = CameraState.Free; 
	transform.localPosition+=VecDiff*Time.deltaTime*40;	
}
/// <summary>
/// Clamps z to the range from OriginalPosition.z to ZoomMaxZ first, then clamps y and x to the
/// Current* rectangle.
/// </summary>
void ChangingZ() {
	if(transform.localPosition.z > ZoomMaxZ) transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, ZoomMaxZ); 
	if(transform.localPosition.z < OriginalPosition.z) transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, OriginalPosition.z); 
	
	if(transform.localPosition.y > CurrentMaxY) transform.localPosition = new Vector3(transform.localPosition.x, CurrentMaxY, transform.localPosition.z); 
	if(transform.localPosition.y < CurrentMinY) transform.localPosition = new Vector3(transform.localPosition.x, CurrentMinY, transform.localPosition.z); 
	
	if(transform.localPosition.x > CurrentMaxX) transform.localPosition = new Vector3(CurrentMaxX, transform.localPosition.y, transform.localPosition.z); 
	if(transform.localPosition.x < CurrentMinX) transform.localPosition = new Vector3(CurrentMinX, transform.localPosition.y, transform.localPosition.z);
}
			
/// <summary>
/// Shrinks the orthographic size by deltaSize and shifts the camera in x/y along the unit direction
/// to pos, scaled by the zoom width and height.
/// </summary>
void ZoomInTowards( Vector3 pos, float deltaSize ) 
{			
	// new position
	Vector3 delta = pos - transform.position;
	// Dropping z keeps the step in the view plane, and if pos coincides with the camera in x/y,
	// Normalize yields zero and no shift happens.
	delta.z = 0.0f;
	delta.Normalize();
				
	// determine delta zoom amount
	float zoomSize = deltaSize;   // orthographic size (height)
	// For example, with aspect 1.5 and deltaSize 1 the shift is at most 1.5 in x and 1 in y.
	float zoomWidth = camera.aspect * zoomSize;  // orthographic width
	
	camera.orthographicSize -= zoomSize;
	
	delta.x *= zoomWidth;
	delta.y *= zoomSize;

	camera.gameObject.transform.position += delta;
}
		
// zoom to contian point within safezone display are
public void MoveCameraToContainPoint( Vector3 p )
{
	// calculate safezone
	Vector3 safeZone = mWorldBound.extents * kCameraSafeZone;

	// calculate new location
	Vector3 newPos = camera.transform.position;
	
	bool shouldMove = false;
	
	// For example, if the window spans -10..10 in x (extents 10, margin about 1) and p.x is 9.5,
	// then 10.5 exceeds 10, so the camera shifts 0.5 right.
	if ((p.x + safeZone.x) > mWorldBound.max.x)
	{
		newPos.x += ( p.x + safeZone.x) - mWorldBound.max.x;
		shouldMove = true;
	}
	else if ((p.x - safeZone.x) < mWorldBound.min.x)
	{
		newPos.x += ( p.x - safeZone.x) - mWorldBound.min.x;
		shouldMove = true;
	}
			
	if ((p.y + safeZone.y) > mWorldBound.max.y)
	{
		newPos.y += ( p.y + safeZone.y) - mWorldBound.max.y;
		shouldMove = true;
	}
	else if ((p.y - safeZone.y) < mWorldBound.min.y)
	{
		newPos.y += ( p.y - safeZone.y) - mWorldBound.min.y;
		shouldMove = true;
	}
			
	// The window is rebuilt only when the camera actually moved.
	if ( shouldMove )
	{
		transform.position = newPos;
		UpdateWorldWindowBound();		
	}
}
		
// update world window bound info ( mWorldBound & expose properties )
public void UpdateWorldWindowBound() 
{
	// refresh world bound
			
	// graph camera bound
	float orthSize = camera.orthographicSize;
	// This is the half-width: an orthographic size of 5 with aspect 1.6 gives 8, so the box is 16
	// by 10.
	float aspect = camera.orthographicSize * camera.aspect;
	float clampLength = 2.0f * aspect;
	float clampHeight = 2.0f * orthSize;
	float clampDepth = Mathf.Abs( camera.farClipPlane - camera.nearClipPlane );
	
	// clamp world bound to center at camera position
	Vector3 newCenter = camera.transform.position;
	// Offsetting by half the depth makes the box span from the camera's z to z plus the clip
	// depth.
	newCenter.z += 0.5f * clampDepth;
	mWorldBound.center = newCenter;
	mWorldBound.size = new Vector3(clampLength, clampHeight, clampDepth);
			
	mWorldCenter = new Vector2( newCenter.x, newCenter.y );
	mWorldMin = new Vector2( mWorldBound.min.x, mWorldBound.min.y );
	mWorldMax = new Vector2( mWorldBound.max.x, mWorldBound.max.y );
}
		
// public world window bound info
public Vector2 WorldCenter
{
	get { return mWorldCenter; }
}
			
public Vector2 WorldMin
{
	get { return mWorldMin; }
}
			
public Vector2 WorldMax
{
	get { return mWorldMax; }
}

// determine object is on collid to world bound
public WorldBoundStatus ObjectCollideWorldBound( Bounds objBound )  
{
	// Checks run right, left, top, bottom, then depth, and the first match wins, so an object out
	// both right and top reports CollideRight; a box that does not touch the window reports
	// Outside.
	WorldBoundStatus collided = WorldBoundStatus.Inside;
	
	bool intersects = mWorldBound.Intersects(objBound);
			
	if ( intersects )
	{
		if ( objBound.max.x > mWorldBound.max.x ) 
			collided = WorldBoundStatus.CollideRight;
		else if (  objBound.min.x < mWorldBound.min.x   )
			collided = WorldBoundStatus.CollideLeft;
		else if (  objBound.max.y > mWorldBound.max.y ) 
			collided = WorldBoundStatus.CollideTop;
		else if (   objBound.min.y < mWorldBound.min.y   )
			collided = WorldBoundStatus.CollideBottom;
		else if ((objBound.min.z < mWorldBound.min.z) ||
				 (objBound.max.z > mWorldBound.max.z))
			collided = WorldBoundStatus.Outside;
	}
	else
	{
		collided = WorldBoundStatus.Outside;
	}
	
	return collided;
}
			
// clamp object wihtin window bound
public WorldBoundStatus ObjectClampToWorldBound( Transform t )  
{
	// x and y are clamped separately, and the last change sets the status: a y clamp replaces an x
	// result, and z out of range reports Outside without clamping z. The position is written back
	// in every case.
	WorldBoundStatus status = WorldBoundStatus.Inside;
	
	Vector3 pos = t.position;
	
	if ( pos.x > mWorldBound.max.x )
	{
		status = WorldBoundStatus.CollideRight;
		pos.x = mWorldBound.max.x;
	}
	else if (  t.position.x < mWorldBound.min.x )
	{
		status = WorldBoundStatus.CollideLeft;
		pos.x = mWorldBound.min.x;
	}
	
	if (  pos.y > mWorldBound.max.y )
	{
		status = WorldBoundStatus.CollideTop;
		pos.y = mWorldBound.max.y;
	}
	else if (   pos.y < mWorldBound.min.y )
	{
		status = WorldBoundStatus.CollideBottom;
		pos.y = mWorldBound.min.y;
	}
	
	if ((pos.z < mWorldBound.min.z) || 
		(pos.z > mWorldBound.max.z))
	{
		status = WorldBoundStatus.Outside;
	}
	
	t.position = pos;
	
	return status;
}

public void addTarget(GameObject target){
	// Skipping duplicates keeps each member's weight in the follow average equal.
	if(!Targets.Contains(target))
	Targets.Add(target);
}
public void removeTarget(GameObject target){
	Targets.Remove(target);
}
public void clearTarget(){
	Targets.Clear();
}

}
