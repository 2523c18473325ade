/*
 * Kills the player when a collider named PLAYER enters: plays dieFX, clears alive, fades to black
 * with a title, and returns to SL_menu 10 seconds later.
 */
using UnityEngine;
using System.Collections;

public class SL_deathTrigger : MonoBehaviour 
{
	public AudioClip dieFX;
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.name=="PLAYER")
		{
			IE_SoundPlayer.instance.playSound(dieFX, 1f, SL_Player.instance.gameObject.transform, false, false, false, 1);
			SL_Game.instance.alive = false;
			SL_GUI.instance.fadeBlack();
			SL_GUI.instance.printTitle("You felt to deatH",10);
			
			StartCoroutine(backToMenu());
		}
	}
	
	IEnumerator backToMenu()
	{
		SL_GUI.instance.fadingBlack = true;
		
		yield return new WaitForSeconds(10);
		
		Application.LoadLevel("SL_menu");
	}
	
	void OnDrawGizmos () 
	{
		
	}
}
