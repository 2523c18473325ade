/*
 * Each frame writes the play time and pause state into a TextMesh and picks a battery texture from
 * SL_flashLight.instance.energy.
 */
using UnityEngine;

public class SL_extrasGUI : MonoBehaviour 
{
	public TextMesh timer;
	
	public Texture2D[] batteryAtlas;
	public Renderer batteryRenderer;
	
	void Update()
	{
		timer.text = SL_Game.instance.minutesPlayed + ":" + SL_Game.instance.actualSeconds + " ";
		
		if(SL_Game.instance.pause)
		{
			timer.text = timer.text + "[Paused] < >";
		}
		else if(!SL_Game.instance.pause)
		{
			timer.text = timer.text + "[Playing] " + SL_Game.instance.znaczki;
		}
		
		// The thresholds pick indices 0 to 4, so batteryAtlas needs five textures; the starting
		// energy of 3000 is not above 3000 and shows index 2.
		if(SL_flashLight.instance.energy>4000)
		{
			batteryRenderer.material.mainTexture = batteryAtlas[0];
		}
		else if(SL_flashLight.instance.energy>3000)
		{
			batteryRenderer.material.mainTexture = batteryAtlas[1];
		}
		else if(SL_flashLight.instance.energy>1000)
		{
			batteryRenderer.material.mainTexture = batteryAtlas[2];
		}
		else if(SL_flashLight.instance.energy>500)
		{
			batteryRenderer.material.mainTexture = batteryAtlas[3];
		}
		else
		{
			batteryRenderer.material.mainTexture = batteryAtlas[4];
		}
	}
}
