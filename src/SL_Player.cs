/*
 * Plays the player's footsteps and runs the camera sequences at the end of a run. FixedUpdate
 * turns player.instance._state into a footstep rate. Touching slenderBodyCollider sets caught, and
 * FixedUpdate then turns the camera toward the SLENDER head, narrows the view and brightens its
 * light until countToEnd loads SL_menu. When SL_Game reports gameEnded with alive false, the
 * camera turns toward endGameFlare instead.
 */
using UnityEngine;
using System.Collections;

public class SL_Player : MonoBehaviour
{
	public static SL_Player instance;
	public characterMotor motor;
	public CharacterController controller;
	
	public Animation cameraAnimation;
	
	public AudioClip footstepDirt;
	AudioClip baseFootsteps;
	public AudioClip catchSound;
	
	/// <summary>
	/// The counter is reset to 50 and lowered by 1 each fixed step, and a footstep plays when it
	/// drops to the smoothed rate: sprint target 30 gives one every 20 steps, walk target 10 one
	/// every 40.
	/// </summary>
	float footStepFrequency;
	float footStepFrequencyTarget;
	float footStepCounter = 50f;
	
	public Component[] toDeactivateOnDeath;
	
	private GameObject slendersHead;
	private GameObject cameraHolder;
	private Transform slenderTargeter;
	private Light slenderLight;
	private bool counting;
	private bool caught;
	
	public bool insideBuilding;
	
	public GameObject endGameFlare;
	
	void Start () 
	{
		instance = this;
		
		baseFootsteps = footstepDirt;
		
		// Start needs an object named SLENDER with this bone path, and a
		// cameraHolder/slenderTargeter child under the player.
		slendersHead = GameObject.Find("SLENDER").transform.Find("hipek/Armature/ROOT/tail1/tail2/neck/head").gameObject;
		cameraHolder = GameObject.Find("cameraHolder");
		slenderTargeter = gameObject.transform.Find("cameraHolder/slenderTargeter");
		slenderLight = GameObject.Find("SLENDER").GetComponentInChildren<Light>();
	}
	
	void FixedUpdate() 
	{
		if(player.instance._state==characterMovementState.sprint)
		{
			footStepFrequencyTarget = 30;
		}
		
		if(player.instance._state==characterMovementState.walk)
		{
			footStepFrequencyTarget = 10;
		}
		
		if(player.instance._state==characterMovementState.idle)
		{
			footStepFrequencyTarget = 0;
		}
		
		footStepFrequency = Mathf.Lerp(footStepFrequency, footStepFrequencyTarget, Time.fixedDeltaTime*5);
		
		footStepCounter -= 1;
		// The counter is reset at zero before the compare, so once the smoothed idle rate falls
		// below 1 the counter can never reach it and steps stop.
		if(footStepCounter<=0) footStepCounter = 50;
		
		if(footStepCounter<=footStepFrequency)
		{
			footStepCounter = 50;
			playFootstep();
		}
		
		if(caught && !SL_Game.instance.alive && !SL_Game.instance.gameEnded)
		{
			slenderTargeter.LookAt(slendersHead.transform);
			
			Quaternion slenderRotation = Quaternion.Lerp(Camera.main.transform.rotation, slenderTargeter.rotation, Time.fixedDeltaTime*8f);
			Camera.main.transform.rotation = slenderRotation;
			
			// Zooms in by one degree per fixed step until held at 9.
			Camera.main.fieldOfView -= 1;
			
			if(Camera.main.fieldOfView<=9)
			{
				Camera.main.fieldOfView = 9;
			}
			
			slenderLight.intensity += 1;
			
			// This branch runs every fixed step, and the flag lets only one countToEnd start.
			if(!counting)
			{
				counting = true;
				StartCoroutine(countToEnd());
			}
		}
		
		if(!SL_Game.instance.alive && SL_Game.instance.gameEnded)
		{
			slenderTargeter.LookAt(endGameFlare.transform);
			
			Quaternion flareRotation = Quaternion.Lerp(Camera.main.transform.rotation, slenderTargeter.rotation, Time.fixedDeltaTime*8f);
			Camera.main.transform.rotation = flareRotation;
		}
	}
	
	public void playFootstep()
	{
		// Integer Random.Range excludes 12, so the pitch is 0.8 to 1.1.
		float pitch = Random.Range(8,12)*0.1f;
		
		if(SL_Game.instance.alive && controller.isGrounded)
		{
			IE_SoundPlayer.instance.playSound(footstepDirt, 0.9f, gameObject.transform, false, false, false, pitch);
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.name == "slenderBodyCollider")
		{
			SL_Game.instance.alive = false;
			caught = true;
			SL_flashLight.instance.turnOff();
			cameraHolder.animation.Stop();
			
			IE_SoundPlayer.instance.playSound(catchSound, 0.9f, gameObject.transform, false, false, false, 1f);
			
			// These components are destroyed, not disabled, so they stay gone for the rest of the
			// scene.
			foreach(Component c in toDeactivateOnDeath)
			{
				Destroy(c);
			}
		}
	}
	
	public void resetFootsteps()
	{
		footstepDirt = baseFootsteps;
	}
	
	IEnumerator countToEnd()
	{
		yield return new WaitForSeconds(8);
			
		Application.LoadLevel("SL_menu");
	}
}
