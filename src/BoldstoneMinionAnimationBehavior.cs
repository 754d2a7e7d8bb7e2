/*
 * Sets the Animator's Rolling flag, then each physics step moves 1/700 of the
 * start-to-(-100,0,100) offset.
 */
using UnityEngine;

public class BoldstoneMinionAnimationBehavior : MonoBehaviour {

	private Vector3 StartPosition;
	// Use this for initialization
	void Start () {
		GetComponent<Animator>().SetBool("Rolling", true);
		StartPosition = transform.position;
	}
	
	void FixedUpdate()
	{
		transform.position += (new Vector3(-100,0,100)-StartPosition)/700;
	}
}
