using UnityEngine;

public class StickBehavior : MonoBehaviour {

	public enum StickStatus { Up, Down };
	public StickStatus mStickStatus;
	public SticksManager mSticksManager;

	/// <summary>
	/// Lands the stick on a random side and turns it over to show that side.
	/// </summary>
	public void Throw()
	{
		if (Random.value < 0.5f)
			mStickStatus = StickStatus.Up;
		else
			mStickStatus = StickStatus.Down;
		transform.localEulerAngles = new Vector3(0, 0, mStickStatus == StickStatus.Up ? 0 : 180);
	}
}
