using UnityEngine;

/// <summary>
/// Holds three vectors set in the Inspector and has no behaviour of its own.
/// </summary>
public class CamTestCube : MonoBehaviour {
	public Vector3 Loc;
	public Vector3 Tar;
	public Vector3 Def;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
