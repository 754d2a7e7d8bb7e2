/*
 * While the left mouse button is held, each frame casts a ray from the main camera under the
 * cursor out to 100 units and reacts to the hit collider's name. Two names rotate MainCharacter
 * about y at Speed degrees per second in opposite directions, and the others play a named legacy
 * animation on it.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour
{
	
	public GameObject MainCharacter = null;
	public float RotateY;
	public float Speed;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		if(Input.GetMouseButton(0)){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit, 100)){
				Debug.DrawLine(ray.origin, hit.point);
				
				if(hit.collider.name == "CharacterRotateR"){
					// Either rotation direction adds 0.3 per second held, so RotateY only grows.
					RotateY += 0.3f*Time.deltaTime;
					MainCharacter.transform.Rotate(Vector3.up*-Time.deltaTime*Speed);
				}
				if(hit.collider.name == "CharacterRotateL"){
					RotateY += 0.3f*Time.deltaTime;
					MainCharacter.transform.Rotate(Vector3.up*Time.deltaTime*Speed);
				}
				if(hit.collider.name == "CharacterWalk"){
					MainCharacter.animation.Play("Walk");
				}
				
				if(hit.collider.name == "CharacterWait"){
					MainCharacter.animation.Play("Wait");
				}
				if(hit.collider.name == "CharacterAttackA"){
					MainCharacter.animation.Play("AttackA");
				}
				if(hit.collider.name == "CharacterAttackB"){
					MainCharacter.animation.Play("AttackB");
				}
				if(hit.collider.name == "CharacterChoose"){
					MainCharacter.animation.Play("Choose");
				}
				if(hit.collider.name == "CharacterDeath"){
					MainCharacter.animation.Play("Death02");
				}	
			}
		}
	}
}
