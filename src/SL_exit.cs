/*
 * Ends the run when PLAYER enters: sets gameEnded with alive false so SL_Player faces
 * endGameFlare, fades to black, and loads SL_intro 10 seconds later.
 */
using UnityEngine;
using System.Collections;

public class SL_exit : MonoBehaviour 
{
	void OnTriggerEnter(Collider other) 
	{
		if(other.name=="PLAYER")
		{
			SL_Game.instance.gameEnded = true;
			SL_Game.instance.alive = false;
			
			StartCoroutine(end());
		}
	}
	
	void Start()
	{
		
	}
	
	IEnumerator end()
	{
		SL_GUI.instance.fadingBlack = true;
		
		yield return new WaitForSeconds(10);
		
		Application.LoadLevel("SL_intro");
		PlayerPrefs.SetString("DFCT", "normal");
	}
	
	void OnDrawGizmos () 
	{
		
	}
}
