using UnityEngine;

public class SoundLooping_withOverlay : MonoBehaviour
{
	public float destroyTime; //how long is the audio clip
	public float overlayTime;  //in seconds 
	public int Xpos;
	public int Ypos;
	public int Zpos;
	public GameObject prefabWithAudioSource;


	private float currentDeltaTime;
	private bool hasBeenCreated;
	private GameObject instance;
	private GameObject instance2;
	private bool onInstance2;
	private float loopTimer;

	// Use this for initialization
	void Start ()
	{
		currentDeltaTime = 0;

		//create the objects with the audio with access to in update
		hasBeenCreated = false;
		instance = null;
		instance2 = null;
		onInstance2 = false;
		loopTimer = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		currentDeltaTime += Time.deltaTime;
		
		if (hasBeenCreated == false) 
		{
			instance = (GameObject)Instantiate(prefabWithAudioSource, new Vector3(Xpos,Ypos,Zpos), Quaternion.identity);
			
			//destory instantiated object 
			Destroy(instance, destroyTime);
			
			//set hasBeenCreated to true so it does not get instantiated agaoin
			hasBeenCreated = !hasBeenCreated;
		}
	}
}
