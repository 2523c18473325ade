/*
 * Lets the player open a door with the PickUp button while standing in this trigger, optionally
 * only if SL_Game.instance.itemsList holds an item named itemRequiredName. Entering and leaving
 * the trigger set doorsState.canOpen and switch secondTrigger off or on. Leaving while the door is
 * open flags it for closing through SL_doorsState.
 */
using UnityEngine;

public class SL_doorsTerminal : MonoBehaviour 
{
	public SL_doorsState doorsState;
	public GameObject doorAnimation;
	public AnimationClip openAnimation;
	
	public GameObject secondTrigger;
	
	public AudioClip openSound;
	public AudioClip closeSound;
	public AudioClip closedSound;
	
	public bool areFirstDoors;
	
	/// <summary>
	/// The literal string "null", not a null reference, means no item is required.
	/// </summary>
	public string itemRequiredName = "null";
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.name=="PLAYER")
		{
			if(!doorsState.opened)
			{
				secondTrigger.SetActiveRecursively(false);
				doorsState.canOpen = true;
			}
		}
	}
	
	void OnTriggerExit(Collider other) 
	{
		if(other.name=="PLAYER")
		{
			doorsState.canOpen = false;
		}
		
		// This check and the reactivation below run for any collider that leaves, not only PLAYER.
		if(doorsState.opened)
		{		
			doorsState.closingDoors = true;
		}
			
		secondTrigger.SetActiveRecursively(true);
	}
	
	void Update () 
	{
		if(Input.GetButtonUp("PickUp"))
		{
			if(doorsState.canOpen)
			{
				if(itemRequiredName=="null")
				{
					if(!doorsState.opened)
					{
						IE_SoundPlayer.instance.playSound(openSound, 0.9f, gameObject.transform, false, false, false, 1);
						
						doorsState.opened = true;
						
						// resetAnims runs first, so a pending close is cancelled and the clip
						// plays forward at speed 1.
						doorsState.resetAnims();
						doorAnimation.animation.clip = openAnimation;
						doorAnimation.animation.Play();
						
						doorsState.closingDoors = false;
					}
				}
				else
				{
					bool hasItemRequired = false;
					
					foreach(item item in SL_Game.instance.itemsList)
					{
						if(item.name == itemRequiredName)
						{
							hasItemRequired = true;
							break;
						}
					}
					
					if(hasItemRequired)
					{
						if(!doorsState.opened)
						{
							IE_SoundPlayer.instance.playSound(openSound, 0.9f, gameObject.transform, false, false, false, 1);
						
							doorsState.opened = true;
						
							doorsState.resetAnims();
							doorAnimation.animation.clip = openAnimation;
							doorAnimation.animation.Play();
							
							doorsState.closingDoors = false;
						}
					}
					else
					{
						if(closedSound!=null)
						{
							IE_SoundPlayer.instance.playSound(closedSound, 0.9f, gameObject.transform, false, false, false, 1);
						}
						
						// Without the item, the doors marked areFirstDoors show a hint line; all
						// other doors show Locked....
						if(!areFirstDoors)
						{
							SL_GUI.instance.printTitle("Locked...",4);
						}
						else
						{
							SL_GUI.instance.printCharacter("\"I should inspect the car before entering this place...\"", 6);
						}
					}
				}
			}
		}
	}
}
