using UnityEngine;

public class GenerateMap : MonoBehaviour {
	
	private bool Generated {get;set;}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp()
	{
		// Nodes connect once only. This needs an object named "Map" that has a MapManager.
		if(!Generated)
		{
			GameObject.Find("Map").GetComponent<MapManager>().ConnectNodes();
			Generated = true;
		}
	}
}
