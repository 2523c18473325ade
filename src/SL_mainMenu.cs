/*
 * Draws the whole main menu with Unity's immediate-mode GUILayout, showing one page per pass
 * according to the integer page state in currMenu. Start resets the music, cursor and time scale.
 * OnGUI then runs each GUI pass: it applies the shared volume, lays out the active page and
 * changes currMenu when a button is clicked. Graphics, volume and extras settings live on the
 * SL_master singleton, and most toggles write PlayerPrefs and then call updateLocalVariables.
 * Picking a difficulty stores it in PlayerPrefs and loads the intro scene.
 */
using UnityEngine;

public class SL_mainMenu : MonoBehaviour {

	public Texture2D tex_newGame;
	public Texture2D tex_Extras;
	public Texture2D tex_Options;
	public Texture2D tex_Credits;
	public Texture2D tex_Leave;
	public GUISkin skin;
	
	/// <summary>
	/// Button labels rebuilt on every options pass from the current SL_master flags, so they always
	/// match the stored state.
	/// </summary>
	string dofButton;
	string bloomButton;
	string noiseButton;
	string ssaoButton;
	string shaftsButton;
	string colorcButton;
	
	/// <summary>
	/// Active page: 0 main, 1 options, 2 difficulty choice, 3 credits, 4 extras, 5 leave
	/// confirmation, 6 enlarged photo, 7 controls list.
	/// </summary>
	int currMenu;
	public GameObject menuImpact;
	
	/// <summary>
	/// Horizontal offset of the resolution strip; only x persists between passes.
	/// </summary>
	Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Index into SL_master.instance.tex_photographs of the photo shown on page 6.
	/// </summary>
	int currPhoto;
	public GameObject photoSound;
	/// <summary>
	/// Last page opened from the main menu; the controls page returns here, so it comes back to
	/// options (1) or difficulty (2).
	/// </summary>
	int latestMenu;
	
	/// <summary>
	/// Starts music set 0, frees and shows the cursor and sets time to normal speed.
	/// </summary>
	void Start()
	{
		MADmusicPlayer.Instance.changeSet(0);
		MADmusicPlayer.Instance.turnOn();
		Screen.lockCursor = false;
		Screen.showCursor = true;
		Time.timeScale = 1;
	}
	
	void OnGUI () {
		
		// The Pause button returns to the main page from any page, with the click sound.
		if (Input.GetButtonUp("Pause")){
			menuImpact.audio.Play();
			currMenu = 0;
		}
		
		// Copies the shared volume to the listener on every pass, so slider moves take effect at
		// once.
		AudioListener.volume = SL_master.instance.VOLUME;
		
		GUI.skin = skin;
		// Full-screen area with flexible space above and below, so the page's content is centred
		// vertically.
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.FlexibleSpace ();
		
		// The difficulty page's header sits above the horizontal row; its buttons are inside that
		// row and its description below it.
		if (currMenu == 2){
			GUILayout.Box( tex_newGame);
			GUILayout.Space(50);
			GUILayout.Box("Who are you?" );
			GUILayout.Space(50);
		}
	
		if (currMenu == 5)
		{
			GUILayout.Box( tex_Leave);
			GUILayout.Space(50);
			GUILayout.Box("It's not so simple..." );
			GUILayout.Space(50);
			// Quit ends the application; a back click returns to the main page.
			if (GUILayout.Button("I want to leave anyway..."))
			{
				menuImpact.audio.Play();
				Application.Quit();
			}
			GUILayout.Space(50);
			if (GUILayout.Button("<BACK"))
			{
				menuImpact.audio.Play();
			
				if (currMenu == 1)
				{
					SL_master.instance.changeVariable("VOLUME");
				}	
				currMenu = 0;
			}
		}
		
		// The horizontal group with flexible space on both sides centres the main buttons and the
		// difficulty buttons.
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace ();
		
		if (currMenu == 0)
		{
			// Each main button takes a fifth of the screen width, so the five fill the row; a
			// click records the page in both currMenu and latestMenu.
			if (GUILayout.Button(tex_newGame, GUILayout.Width(Screen.width*0.2f)))
			{
				currMenu = 2;
				menuImpact.audio.Play();
				latestMenu = 2;
				}
			if (GUILayout.Button(tex_Extras, GUILayout.Width(Screen.width*0.2f)))
			{
				currMenu = 4;
				menuImpact.audio.Play();
				latestMenu = 4;
				}
			if (GUILayout.Button(tex_Options, GUILayout.Width(Screen.width*0.2f)))
			{
				currMenu = 1;
				menuImpact.audio.Play();
				latestMenu = 1;
				}
			if (GUILayout.Button(tex_Credits, GUILayout.Width(Screen.width*0.2f)))
			{
				currMenu = 3;
				menuImpact.audio.Play();
				latestMenu = 3;
				}
			if (GUILayout.Button(tex_Leave, GUILayout.Width(Screen.width*0.2f)))
			{
				currMenu = 5;
				menuImpact.audio.Play();
				latestMenu = 5;
			}
		}
		
		if (currMenu == 2)
		{
			// Each difficulty writes "easy", "normal" or "hard" under DFCT and loads the SL_intro
			// scene.
			if (GUILayout.Button("NOOB"))
			{
				menuImpact.audio.Play();
				PlayerPrefs.SetString("DFCT", "easy");
				Application.LoadLevel("SL_intro");
			}
			GUILayout.Space(100);
			if (GUILayout.Button("GAMER"))
			{
				menuImpact.audio.Play();
				PlayerPrefs.SetString("DFCT", "normal");
				Application.LoadLevel("SL_intro");
			}
			GUILayout.Space(100);
			if (GUILayout.Button("PARANORMAL"))
			{
				menuImpact.audio.Play();
				PlayerPrefs.SetString("DFCT", "hard");
				Application.LoadLevel("SL_intro");
			}
		}
		
		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal();
		
		
		if( currMenu == 1 ){
			// Options column centred at a third of the screen: on a 1920-wide screen x = 960 − 288
			// = 672 and width = 576.
			GUILayout.BeginArea(new Rect(Screen.width*0.5f-Screen.width*(0.15f), 0, Screen.width*0.3f, Screen.height));
			GUILayout.FlexibleSpace ();
			GUILayout.Box(tex_Options);
			GUILayout.Space(25);
			// Horizontal scrollbar only, 50 pixels high; y is zeroed right away so the strip can
			// scroll only sideways.
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, true, false, GUILayout.Height(50));
			scrollPosition.y=0;
			GUILayout.BeginHorizontal();
			foreach(Resolution resolution in SL_master.instance.resolutions){
				// Only modes at least 1024 wide get a button; a click passes that width and height
				// to setScreenResolution.
				if(resolution.width >= 1024)
					if(GUILayout.Button(resolution.width+"x"+resolution.height)){
						SL_master.instance.setScreenResolution(resolution.width,resolution.height);
				}
			}
			GUILayout.EndHorizontal();
			GUILayout.EndScrollView();				
			
			GUILayout.Space(25);
			
			if (SL_master.instance.DOF){
				dofButton = "DoF: ON";
			}else{
				dofButton = "DoF: OFF ";
			}
			if (SL_master.instance.NOISE){
				noiseButton = "Noise: ON";
			}else{
				noiseButton = "Noise: OFF ";
			}
			if (SL_master.instance.BLOOM){
				bloomButton = "Bloom: ON";
			}else{
				bloomButton = "Bloom: OFF ";
			}
			if (SL_master.instance.SSAO){
				ssaoButton = "SSAO: ON";
			}else{
				ssaoButton = "SSAO: OFF ";
			}
			if (SL_master.instance.SHAFTS){
				shaftsButton = "LightShafts: ON";
			}else{
				shaftsButton = "LightShafts: OFF ";
			}
			if (SL_master.instance.COLORC){
				colorcButton = "Color correction: ON";
			}else{
				colorcButton = "Color correction: OFF ";
			}

			
			
			if (GUILayout.Button(dofButton ))
			{
				SL_master.instance.changeVariable("DOF");
				menuImpact.audio.Play();
			}
			if (GUILayout.Button(bloomButton ))
			{
				SL_master.instance.changeVariable("BLOOM");
				menuImpact.audio.Play();
			}
			if (GUILayout.Button(ssaoButton ))
			{
				SL_master.instance.changeVariable("SSAO");
				menuImpact.audio.Play();
			}
			if (GUILayout.Button(shaftsButton ))
			{
				SL_master.instance.changeVariable("SHAFTS");
				menuImpact.audio.Play();
			}
			
			
			// Each click moves shadows one step through soft → hard → none → soft in PlayerPrefs,
			// then calls updateLocalVariables; the label reads SL_master.instance.shadows, not
			// PlayerPrefs. Any other value makes the click do nothing.
			if (GUILayout.Button("Shadows: "+SL_master.instance.shadows))
			{
				if (SL_master.instance.shadows == "soft"){
					PlayerPrefs.SetString("shadows", "hard");
				SL_master.instance.updateLocalVariables();
				}else
				if (SL_master.instance.shadows == "hard"){
					PlayerPrefs.SetString("shadows", "none");
				SL_master.instance.updateLocalVariables();
				}else	
				if (SL_master.instance.shadows == "none"){
					PlayerPrefs.SetString("shadows", "soft");
				SL_master.instance.updateLocalVariables();
				}
			}
			// Cycles high → medium → low → high in the same way.
			if (GUILayout.Button("Shadows resolution: "+SL_master.instance.shadowsResolution))
			{
				if (SL_master.instance.shadowsResolution == "high"){
					PlayerPrefs.SetString("shadowsResolution", "medium");
				SL_master.instance.updateLocalVariables();
				}else
				if (SL_master.instance.shadowsResolution == "medium"){
					PlayerPrefs.SetString("shadowsResolution", "low");
				SL_master.instance.updateLocalVariables();
				}else	
				if (SL_master.instance.shadowsResolution == "low"){
					PlayerPrefs.SetString("shadowsResolution", "high");
				SL_master.instance.updateLocalVariables();
				}
			}
			if (GUILayout.Button("Textures quality: "+SL_master.instance.textures))
			{
				if (SL_master.instance.textures == "high"){
					PlayerPrefs.SetString("textures", "medium");
				SL_master.instance.updateLocalVariables();
				}else
				if (SL_master.instance.textures == "medium"){
					PlayerPrefs.SetString("textures", "low");
				SL_master.instance.updateLocalVariables();
				}else	
				if (SL_master.instance.textures == "low"){
					PlayerPrefs.SetString("textures", "high");
				SL_master.instance.updateLocalVariables();
				}
			}
			
			// Flips between the strings "true" and "false"; any other stored value is left as it
			// is.
			if (GUILayout.Button("Anisotropic filtering: "+SL_master.instance.aniso))
			{
				if (SL_master.instance.aniso == "true"){
					PlayerPrefs.SetString("aniso", "false");
				SL_master.instance.updateLocalVariables();
				}else if (SL_master.instance.aniso == "false"){
					PlayerPrefs.SetString("aniso", "true");
				SL_master.instance.updateLocalVariables();
				}
			}
			
			GUILayout.Space(50);
			
			// Opens the controls page without a sound; since latestMenu is 1 here, its back button
			// returns to options.
			if (GUILayout.Button("VIEW CONTROLS"))
			{
				currMenu = 7;
			}
			
			GUILayout.Space(50);
			
			GUILayout.Box("MASTER VOLUME:");
			SL_master.instance.VOLUME = GUILayout.HorizontalSlider(SL_master.instance.VOLUME, 0, 1);

			GUILayout.Space(50);
			
			// Leaving options calls changeVariable with "VOLUME" before returning to the main
			// page.
			if (GUILayout.Button("<BACK"))
			{
				menuImpact.audio.Play();
				
				if (currMenu == 1)
				{
					SL_master.instance.changeVariable("VOLUME");
				}
					
				currMenu = 0;
			}
			
			GUILayout.FlexibleSpace ();
			GUILayout.EndArea();	
		}
		
		
		if( currMenu == 7 ){
			GUILayout.Box("Move: WASD/Arrows" );
			GUILayout.Box("Sprint: Shift" );
			GUILayout.Box("Action: E" );
			GUILayout.Box("Flashlight: F" );
			GUILayout.Box("Flashlight intensity: MouseScroll" );
			GUILayout.Box("Folder view: Tab" );
			GUILayout.Box("Folder view page scroll: MouseScroll" );
			GUILayout.Space(50);
			if (GUILayout.Button("<BACK"))
			{
				menuImpact.audio.Play();
				
				if (currMenu == 1)
				{
					SL_master.instance.changeVariable("VOLUME");
				}
					
				// Returns to the page that opened the controls list, options or difficulty, as
				// kept in latestMenu.
				currMenu = latestMenu;
			}
		}
		
		if( currMenu == 4 ){
			// Extras state: below 1 shows a locked "???" button with no action, 1 means off and 2
			// means on. One status string is reused for each row.
			string status = string.Empty;
			if (SL_master.instance.EXTRAS_hud >= 1)
			{
				if ( SL_master.instance.EXTRAS_hud == 2 )
					status = "ON";
				else
					status = "OFF";
				if (GUILayout.Button("HUD: "+status))
				{
					// The toggle reads PlayerPrefs rather than SL_master, swaps 1 and 2, and then
					// calls updateLocalVariables.
					if (PlayerPrefs.GetInt("EXTRAS_hud") == 1)
					{
						PlayerPrefs.SetInt("EXTRAS_hud", 2);
					}else if (PlayerPrefs.GetInt("EXTRAS_hud") == 2)
					{
						PlayerPrefs.SetInt("EXTRAS_hud", 1);
					}
					SL_master.instance.updateLocalVariables();
				}
			}else
				GUILayout.Button("???");
			
			if (SL_master.instance.EXTRAS_blackwhite >= 1)
			{
				if ( SL_master.instance.EXTRAS_blackwhite == 2 )
					status = "ON";
				else
					status = "OFF";
				if (GUILayout.Button("Black&White Filter: "+status))
				{
					if (PlayerPrefs.GetInt("EXTRAS_blackwhite") == 1)
					{
						PlayerPrefs.SetInt("EXTRAS_blackwhite", 2);
					}else if (PlayerPrefs.GetInt("EXTRAS_blackwhite") == 2)
					{
						PlayerPrefs.SetInt("EXTRAS_blackwhite", 1);
					}
					SL_master.instance.updateLocalVariables();
				}
			}else
				GUILayout.Button("???");
			
			if (SL_master.instance.EXTRAS_lamp >= 1)
			{
				if ( SL_master.instance.EXTRAS_lamp == 2 )
					status = "ON";
				else
					status = "OFF";
				
				if (GUILayout.Button("Oil lamp: "+status))
				{
					if (PlayerPrefs.GetInt("EXTRAS_lamp") == 1)
					{
						PlayerPrefs.SetInt("EXTRAS_lamp", 2);
					}else if (PlayerPrefs.GetInt("EXTRAS_lamp") == 2)
					{
						PlayerPrefs.SetInt("EXTRAS_lamp", 1);
					}
					SL_master.instance.updateLocalVariables();
				}
			}else
				GUILayout.Button("???");
			
			GUILayout.Space(50);
			
			// Photo row in its own area starting below the extras buttons: on a 1080-high screen y
			// = 179.28 + 25 ≈ 204.
			GUILayout.BeginArea(new Rect(0, (Screen.height*0.166f)+25, Screen.width, Screen.height));
			GUILayout.FlexibleSpace ();
			GUILayout.BeginHorizontal();

			// A photo flag of 1 shows a clickable thumbnail from tex_photographs; any other value
			// shows the inert tex_noPhoto image. Six cells of 0.166 width fill about 99.6% of the
			// row.
			if (SL_master.instance.photo01==1)
			{
				if (GUILayout.Button(SL_master.instance.tex_photographs[0], GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f)))
				{
				photoSound.audio.Play();
				// Opening a photo selects its index and switches to page 6.
				currPhoto = 0;
				currMenu = 6;
				}
			}else
				GUILayout.Button(SL_master.instance.tex_noPhoto, GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f));

			if (SL_master.instance.photo02==1)
			{
				if (GUILayout.Button(SL_master.instance.tex_photographs[1], GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f)))
				{
				photoSound.audio.Play();
				currPhoto = 1;
				currMenu = 6;
				}
			}else
				GUILayout.Button(SL_master.instance.tex_noPhoto, GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f));

			if (SL_master.instance.photo03==1)
			{
				if (GUILayout.Button(SL_master.instance.tex_photographs[2], GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f)))
				{
				photoSound.audio.Play();
				currPhoto = 2;
				currMenu = 6;
				}
			}else
				GUILayout.Button(SL_master.instance.tex_noPhoto, GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f));

			if (SL_master.instance.photo04==1)
			{
				if (GUILayout.Button(SL_master.instance.tex_photographs[3], GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f)))
				{
				photoSound.audio.Play();
				currPhoto = 3;
				currMenu = 6;
				}
			}else
				GUILayout.Button(SL_master.instance.tex_noPhoto, GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f));

			if (SL_master.instance.photo05==1)
			{
				if (GUILayout.Button(SL_master.instance.tex_photographs[4], GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f)))
				{
				photoSound.audio.Play();
				currPhoto = 4;
				currMenu = 6;
				}
			}else
				GUILayout.Button(SL_master.instance.tex_noPhoto, GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f));

			if (SL_master.instance.photo06==1)
			{
				if (GUILayout.Button(SL_master.instance.tex_photographs[5], GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f)))
				{
				photoSound.audio.Play();
				currPhoto = 5;
				currMenu = 6;
				}
			}else
				GUILayout.Button(SL_master.instance.tex_noPhoto, GUILayout.Width(Screen.width*0.166f), GUILayout.Height(Screen.height*0.166f));

			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace ();
			GUILayout.EndArea();
			GUILayout.Space(5);
			
			if (GUILayout.Button("<BACK"))
			{
				menuImpact.audio.Play();
				
				if (currMenu == 1)
				{
					SL_master.instance.changeVariable("VOLUME");
				}
					
				currMenu = 0;
			}
		}
		
		if( currMenu == 6 ){
			// The photo is held 50 pixels inside the screen in each direction; back returns to the
			// extras page rather than the main page.
			GUILayout.Box(SL_master.instance.tex_photographs[currPhoto], GUILayout.MaxWidth(Screen.width-50), GUILayout.MaxHeight(Screen.height-50));
			if (GUILayout.Button("<BACK"))
			{
				menuImpact.audio.Play();
				
				if (currMenu == 1)
				{
					SL_master.instance.changeVariable("VOLUME");
				}
					
				currMenu = 4;
			}
		}
		
		// Credits page: fixed text boxes and a back button to the main page.
		if( currMenu == 3 )
		{
			GUILayout.Box("STUDIO TEAM" );
			GUILayout.Box("ART & CODE: Mr. Alder" );
			GUILayout.Box("SOUND AND MUSIC: Mr. Birch" );
			GUILayout.Box("GUI & ScreenEffects: Mr. Cedar" );
			GUILayout.Box("Correction and testing: Mr. Maple" );
			GUILayout.Space(50);
			GUILayout.Box("THANKS TO ALL BETA TESTERS FROM INDIEDB.COM" );
			GUILayout.Space(50);
			GUILayout.Box("E-mail: info@studio.example" );
			GUILayout.Space(50);
			GUILayout.Box("FREE ASSETS" );
			GUILayout.Box("Car models are downloaded from: www.models.example" );
			GUILayout.Box("Font: AttractMoreWomen - free for non-commercial use." );
			GUILayout.Space(50);
			if (GUILayout.Button("<BACK"))
			{
				menuImpact.audio.Play();
				
				if (currMenu == 1)
				{
					SL_master.instance.changeVariable("VOLUME");
				}
					
				currMenu = 0;
			}
		}
		
		// Second part of the difficulty page, drawn after the row of difficulty buttons so the
		// controls link and the mode descriptions come below them.
		if (currMenu == 2){
			GUILayout.Space(50);
			if (GUILayout.Button("VIEW CONTROLS"))
			{
				currMenu = 7;
			}
			GUILayout.Space(50);
			GUILayout.Box("NOOB - infinite flashlight, map markers, small slender agro,\n no extras photos to find, darkness will never come" );
			GUILayout.Box("GAMER - betteries, no markers, medium slender agro,\n extras photos to find, night will come" );
			GUILayout.Box("PARANORMAL - betteries, no markers, high slender agro,\n extras photos to find, game starts at night" );
			GUILayout.Space(50);
			if (GUILayout.Button("<BACK"))
			{
				menuImpact.audio.Play();
				
				if (currMenu == 1)
				{
					SL_master.instance.changeVariable("VOLUME");
				}
					
				currMenu = 0;
			}
		}
		
		// Closes the full-screen area opened at the start of the pass; every Begin must be paired
		// with an End on every pass.
		GUILayout.FlexibleSpace ();
		GUILayout.EndArea();
	}
}
