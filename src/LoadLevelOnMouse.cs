/*
 * Loads the scene named in LevelName when a mouse click is released on this object, or quits the
 * application when the name is "Quit".
 */
using UnityEngine;

public class LoadLevelOnMouse : MonoBehaviour {

	public string LevelName;
	private	bool mPressedDown;

	// Use this for initialization
	void Start () {


	}
	
	void Update () {
	
	}
	
	void OnMouseUp()
	{			
		mPressedDown = false;
		if(LevelName == "Quit")
			Application.Quit();
		else {
			Application.LoadLevel(LevelName);
		}
	}

	void OnMouseDown()
	{
		mPressedDown = true;
	}
}
