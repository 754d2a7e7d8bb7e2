/*
 * Turns a Camera component on for a set number of real-time seconds, then Update turns it off; the
 * CameraEnabled setter touches the component only when the value changes.
 */
using UnityEngine;

public class SkillCameraBehavior : MonoBehaviour
{
	public bool mCameraEnabled;
    public bool CameraEnabled
	{
		get { return mCameraEnabled;}
		set {
			if(!mCameraEnabled && value){
				GetComponent<Camera>().enabled = true;
			}else if(mCameraEnabled && !value){
				GetComponent<Camera>().enabled = false;
			}
			mCameraEnabled=value;
		}
	}
	public float EnabledTime;
	private float Duration;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (CameraEnabled)
		{
			// Real time ignores timeScale, so the period still ends while the game is paused.
			if (Time.realtimeSinceStartup - EnabledTime > Duration)
			{
				CameraEnabled = false;	
			}
		}
	}
	
	public void EnableSkillCamera ()
	{
		EnableSkillCamera(2);
	}
	
	public void EnableSkillCamera (int time)
	{
		EnabledTime = Time.realtimeSinceStartup;
		Duration = time;
		CameraEnabled = true;
	}
	
	public void DisableSkillCamera ()
	{
		CameraEnabled = false;
	}
}
