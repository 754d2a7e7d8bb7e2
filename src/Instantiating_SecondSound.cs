using UnityEngine;

public class Instantiating_SecondSound : MonoBehaviour {

	public float delayTime, destroyTime;
	public int Xpos,Ypos,Zpos;
	public GameObject prefabWithAudioSource;
	private GameObject instance;
	private float currentDeltaTime;
	private bool hasBeenCreated;
	
	// Use this for initialization
	void Start () {
		currentDeltaTime = 0;
		hasBeenCreated = false;
		instance = null;
	}
	
	// Update is called once per frame
	void Update () {
		//Update delta counter
		currentDeltaTime += Time.deltaTime;
		
		//Instantiate only when delta=delayTime and instance hasn't been created yet
		if(currentDeltaTime >= delayTime && !hasBeenCreated) {
			// This spawns once, at integer coordinates, delayTime seconds after Start.
			instance = (GameObject)Instantiate(prefabWithAudioSource, new Vector3(Xpos, Ypos, Zpos), Quaternion.identity);
			
			//Destroy only when destroyTime>=delayTime
			if(destroyTime >= delayTime) {
				// The destroy timer counts from the spawn. When destroyTime < delayTime the
				// instance is never destroyed.
				Destroy(instance, destroyTime);
			}
			
			//Set flag so that instantiation only occurs one
			hasBeenCreated = !hasBeenCreated;
		}
	}
}        
