/*
 * While SL_Game is paused, draws a centred row of Resume, GiveUp and (SYSTEM) buttons that
 * unpause, load SL_menu or quit.
 */
using UnityEngine;

public class SL_ingameGUI : MonoBehaviour 
{
	public GUISkin skin;
	
	void OnGUI() 
	{
		GUI.skin = skin;
		
		if(SL_Game.instance.pause)
		{
			GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
			
			// Flexible spaces on both axes centre the row; each Begin call needs its matching End.
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace();
			
			if (GUILayout.Button ("Resume"))
			{
				SL_Game.instance.unpauseGame();
			}
			
			GUILayout.Space(100);
			
			if (GUILayout.Button ("GiveUp"))
			{
				Application.LoadLevel("SL_menu");
			}
			
			GUILayout.Space(50);
			
			if (GUILayout.Button ("(SYSTEM)"))
			{
				Application.Quit();
			}
			
			GUILayout.FlexibleSpace();
			
			GUILayout.EndHorizontal ();

			GUILayout.FlexibleSpace();
			
			GUILayout.EndArea ();
		}
	}
}
