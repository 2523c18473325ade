/*
 * Holds a door's open state. SL_doorsTerminal sets closingDoors, which Update turns into
 * countToClose: after 3 seconds it plays the close sound and reverses the animation.
 */
using UnityEngine;
using System.Collections;

public class SL_doorsState : MonoBehaviour
{
	public bool opened;
	public bool canOpen;
	public bool closingDoors;
	
	AudioClip sound;
	
	void Start () 
	{
		sound = gameObject.transform.Find("doorTrigger_A").GetComponent<SL_doorsTerminal>().closeSound;
	}
	
	void Update () 
	{
		if(closingDoors)
		{
			StartCoroutine(countToClose());
			opened = false;
			closingDoors = false;
		}
		
		// Clamping normalizedTime to 0..1 holds the door at its open or shut pose.
		foreach(AnimationState state in gameObject.animation)
		{
			if(state.normalizedTime<=0)
			{
				state.normalizedTime = 0;
			}
			
			if(state.normalizedTime>=1)
			{
				state.normalizedTime = 1;
			}
		}
	}
	
	IEnumerator countToClose()
	{
		yield return new WaitForSeconds(3);
		
		if(sound!=null)
		{
			IE_SoundPlayer.instance.playSound(sound, 0.9f, gameObject.transform, false, false, false, 1);
		}
		
		foreach(AnimationState state in gameObject.animation)
		{
			state.speed = -1;
		}
	}
	
	public void resetAnims()
	{
		// Cancels a pending close, so a door reopened within the 3 seconds is not reversed.
		StopAllCoroutines();
		foreach(AnimationState state in gameObject.animation)
		{
			state.speed = 1;
		}
	}
}
