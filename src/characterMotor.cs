using UnityEngine;

public class characterMotor : MonoBehaviour 
{
	public float walkSpeed = 5;
	public float sprintSpeed = 10;
	public float gravity = 10;
	
	CharacterController controller;
	
	void Start()
	{
		controller = gameObject.GetComponent<CharacterController>();
	}
	
	void Update()
	{
		float speed = walkSpeed;
		
		if(player.instance._state==characterMovementState.sprint)
		{
			speed = sprintSpeed;
		}
		
		Vector3 move = transform.forward*Input.GetAxis("Vertical") + transform.right*Input.GetAxis("Horizontal");
		
		controller.Move((move.normalized*speed + Vector3.down*gravity)*Time.deltaTime);
	}
}
