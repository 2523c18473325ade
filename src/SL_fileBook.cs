/*
 * Once bookAvailable is set, the Book button opens and closes a page book by running the close
 * clip forward or backward. While it is open, the scroll wheel pages through SL_Game's pages.
 */
using UnityEngine;

public class SL_fileBook : MonoBehaviour 
{
	public static SL_fileBook instance;
	
	public bool opened;
	public bool bookAvailable;
	
	public AudioClip openSound;
	public AudioClip closeSound;
	
	void Start()
	{
		instance = this;
		
		// normalizedTime 1 of the close clip is the closed pose, which matches opened starting
		// false.
		animation["close"].normalizedTime = 1;
	}
	
	void Update () 
	{
		if(bookAvailable)
		{
			if(Input.GetButtonDown("Book"))
			{
				if(opened)
				{
					IE_SoundPlayer.instance.playSound(closeSound, 1, gameObject.transform, false, false, false, 1);
				}
				else
				{
					IE_SoundPlayer.instance.playSound(openSound, 1, gameObject.transform, false, false, false, 1);
				}
				
				opened = !opened;
				
				// Each toggle jumps to the newest page, but the page texture only changes when the
				// wheel scrolls.
				SL_Game.instance.currentPage = SL_Game.instance.availablePages;
			}
			
			if(!opened)
			{
				animation["close"].speed = 3;
			}
			else
			{
				animation["close"].speed = -3;
				
				if(Input.GetAxis("Mouse ScrollWheel")!=0 )
				{
					if(Input.GetAxis("Mouse ScrollWheel")>0)
					{
						SL_Game.instance.currentPage = SL_Game.instance.currentPage + 1;
					}
					
					if(Input.GetAxis("Mouse ScrollWheel")<0)
					{
						SL_Game.instance.currentPage = SL_Game.instance.currentPage - 1;
					}
					
					// Clamps the page to 0..availablePages, so pagesTextures needs at least
					// availablePages + 1 entries.
					if(SL_Game.instance.currentPage <0)
					{
						SL_Game.instance.currentPage = 0;
					}
					
					if(SL_Game.instance.currentPage > SL_Game.instance.availablePages)
					{
						SL_Game.instance.currentPage = SL_Game.instance.availablePages;
					}
					
					SL_Game.instance.bookPageMaterial.mainTexture = SL_Game.instance.pagesTextures[SL_Game.instance.currentPage];
				}
			}
			
			if(animation["close"].normalizedTime<=0)
			{
				animation["close"].normalizedTime = 0;
			}
			
			if(animation["close"].normalizedTime>=1)
			{
				animation["close"].normalizedTime = 1;
			}
		}
	}
}
