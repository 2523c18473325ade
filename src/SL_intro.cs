/*
 * Fades a plane toward outColor for 4 seconds, then toward inColor for 4 more, then loads
 * slender_clone.
 */
using UnityEngine;
using System.Collections;

public class SL_intro : MonoBehaviour 
{
	public Renderer fadePlane;
	public Color inColor;
	public Color outColor;
	
	public bool fading = false;
	
	IEnumerator Start()
	{
		yield return new WaitForSeconds(4);
		fading = true;
		yield return new WaitForSeconds(4);
		Application.LoadLevel("slender_clone");
	}
	
	void Update()
	{
		if(fading)
		{
			// Lerping by deltaTime only eases toward the colour and may not reach it.
			fadePlane.material.color = Color.Lerp(fadePlane.material.color, inColor, Time.deltaTime*1);
		}
		else
		{
			fadePlane.material.color = Color.Lerp(fadePlane.material.color, outColor, Time.deltaTime*1);
		}
	}
}
