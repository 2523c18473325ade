using UnityEngine;

public enum characterMovementState
{
	idle,
	walk,
	sprint
}

public class player : MonoBehaviour 
{
	public static player instance;
	
	public characterMovementState _state;
	
	void Awake()
	{
		instance = this;
	}
	
	void Update()
	{
		if(Input.GetAxis("Horizontal")==0 && Input.GetAxis("Vertical")==0)
		{
			_state = characterMovementState.idle;
		}
		else if(Input.GetButton("Sprint"))
		{
			_state = characterMovementState.sprint;
		}
		else
		{
			_state = characterMovementState.walk;
		}
	}
}
