using UnityEngine;

public class ExtraSkillCubeBehavior : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{

	}

	void FixedUpdate ()
	{
		this.transform.eulerAngles += new Vector3(0,3,0);
	}
	
}
