using UnityEngine;

public class SL_pickUp : MonoBehaviour 
{
	public string photoName = "null";
	public AudioClip pickUpSound;
	
	bool canPickUp;
	
	void Start()
	{
		if(photoName!="null" && PlayerPrefs.GetString("DFCT")=="easy")
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.name=="PLAYER")
		{
			canPickUp = true;
		}
	}
	
	void OnTriggerExit(Collider other) 
	{
		if(other.name=="PLAYER")
		{
			canPickUp = false;
		}
	}
	
	void Update()
	{
		if(canPickUp && Input.GetButtonUp("PickUp"))
		{
			IE_SoundPlayer.instance.playSound(pickUpSound, 0.9f, gameObject.transform, false, false, false, 1);
			
			if(photoName=="null")
			{
				SL_Game.instance.goalsFound++;
				SL_Game.instance.updateScrapsCollect();
				SL_weatherMaster.instance.weather -= 1f/SL_Game.instance.maxGoals;
			}
			else
			{
				PlayerPrefs.SetInt(photoName, 1);
			}
			
			Destroy(gameObject);
		}
	}
}
