// Stands in for the Unity player's scenes: builds, in code, the four scenes that the scripts load by name, with just
// the objects that they look up or are handed. Art and sounds are blank placeholders named for what they fill.
// In slender_clone the player starts at the origin facing +Z: the pages lie ahead along x = 0, the doors, the building
// and the lamp along x = 8, the photos along x = -8; the death trigger lies to the right, the exit to the left.
using System.Linq;
using UnityEngine;

static class Scenes
{
	public static void Build(string level) {
		if (level == "SL_preloader") Preloader();
		if (level == "SL_menu") Menu();
		if (level == "SL_intro") Intro();
		if (level == "slender_clone") Level();
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static AudioSource Sound(GameObject g, string clip) {
		AudioSource s = g.AddComponent<AudioSource>();
		s.clip = new AudioClip(clip);
		return s;
	}

	static AudioSource Loop(GameObject g, string clip, float volume) {
		AudioSource s = Sound(g, clip);
		s.loop = true;
		s.volume = volume;
		s.Play();
		return s;
	}

	static Renderer Show(GameObject g, string material) {
		Renderer r = g.AddComponent<Renderer>();
		r.material = new Material(material);
		return r;
	}

	static TextMesh Text(string name, GameObject parent, Color color) {
		GameObject g = Make(name, parent);
		Show(g, name).material.color = color;
		return g.AddComponent<TextMesh>();
	}

	static GameObject Trigger(GameObject g, float radius) {
		Collider c = g.AddComponent<Collider>();
		c.isTrigger = true;
		c.radius = radius;
		return g;
	}

	static Texture2D[] Pictures(string name, int count) {
		return Enumerable.Range(1, count).Select(i => new Texture2D(name + i.ToString("00"))).ToArray();
	}

	static void Preloader() {
		SL_master master = Make("SL_master").AddComponent<SL_master>();
		master.tex_photographs = Pictures("photo", 6);
		master.tex_noPhoto = new Texture2D("noPhoto");

		GameObject music = Make("MADmusicPlayer");
		MADmusicPlayer musicPlayer = music.AddComponent<MADmusicPlayer>();
		GameObject[] sources = new[] { "sourceA", "sourceB", "sourceC", "sourceD" }.Select(n => Make(n, music)).ToArray();
		foreach (GameObject s in sources) s.AddComponent<AudioSource>();
		sources[2].AddComponent<AudioLowPassFilter>().cutoffFrequency = 22000;
		musicPlayer.audioSourceA = sources[0];
		musicPlayer.audioSourceB = sources[1];
		musicPlayer.audioSourceC = sources[2];
		musicPlayer.audioSourceD = sources[3];
		musicPlayer.musicSets = new[] { new musicSet { idleTrack = new AudioClip("menuIdle"), battleTrack = new AudioClip("menuBattle"), ambientTrack = new AudioClip("menuAmbient"), themeName = "menu" } };

		IE_SoundPlayer soundPlayer = Make("IE_SoundPlayer", music).AddComponent<IE_SoundPlayer>();
		soundPlayer.channels = Enumerable.Range(1, 6).Select(i => {
			GameObject c = Make("channel" + i, soundPlayer.gameObject);
			return new audioChannel { source = c.AddComponent<AudioSource>(), audioLowPassFilter = c.AddComponent<AudioLowPassFilter>(), audioReverbFilter = c.AddComponent<AudioReverbFilter>() };
		}).ToArray();

		Make("customCursor").AddComponent<customCursor>().myCursor = new Texture2D("cursor");
		Make("SL_preloader").AddComponent<SL_preloader>();
	}

	static void Menu() {
		SL_mainMenu menu = Make("SL_mainMenu").AddComponent<SL_mainMenu>();
		menu.tex_newGame = new Texture2D("newGame");
		menu.tex_Extras = new Texture2D("Extras");
		menu.tex_Options = new Texture2D("Options");
		menu.tex_Credits = new Texture2D("Credits");
		menu.tex_Leave = new Texture2D("Leave");
		menu.skin = new GUISkin();
		menu.menuImpact = Make("menuImpact");
		Sound(menu.menuImpact, "menuImpact");
		menu.photoSound = Make("photoSound");
		Sound(menu.photoSound, "photoSound");
	}

	static void Intro() {
		SL_intro intro = Make("SL_intro").AddComponent<SL_intro>();
		intro.fadePlane = Show(Make("fadePlane"), "fadePlane");
		intro.fadePlane.material.color = Color.clear;
		intro.inColor = Color.black;
		intro.outColor = Color.clear;
	}

	static void Level() {
		GameObject playerObject = Make("PLAYER");
		CharacterController controller = playerObject.AddComponent<CharacterController>();
		playerObject.AddComponent<player>();
		characterMotor motor = playerObject.AddComponent<characterMotor>();
		SL_Player playerScript = playerObject.AddComponent<SL_Player>();
		MouseLook mouseLook = playerObject.AddComponent<MouseLook>();
		Make("playerGround", playerObject);
		GameObject holder = Make("cameraHolder", playerObject, 0, 1.7f, 0);
		holder.AddComponent<Animation>().AddClip(new AnimationClip("headBob"), "headBob");
		holder.animation.Play();
		GameObject cam = Make("Main Camera", holder);
		cam.AddComponent<Camera>();
		cam.AddComponent<IE_AudioListener>();
		cam.AddComponent<DepthOfField34>();
		cam.AddComponent<BloomAndLensFlares>();
		cam.AddComponent<NoiseEffect>();
		cam.AddComponent<SunShafts>();
		cam.AddComponent<SSAOEffect>();
		cam.AddComponent<ColorCorrectionEffect>();
		cam.AddComponent<GrayscaleEffect>();
		cam.AddComponent<DistortionAndNoise>();
		Make("slenderTargeter", holder);
		foreach (string n in new[] { "rain", "dots", "fog" }) Make(n, playerObject).AddComponent<ParticleSystem>();
		playerScript.motor = motor;
		playerScript.controller = controller;
		playerScript.cameraAnimation = holder.animation;
		playerScript.footstepDirt = new AudioClip("footstepDirt");
		playerScript.catchSound = new AudioClip("catchSound");
		playerScript.toDeactivateOnDeath = new Component[] { motor, mouseLook };

		GameObject flashlight = Make("flashlight", null, 0, 1.7f, 0);
		Light flashl = flashlight.AddComponent<Light>();
		flashl.intensity = 2;
		flashl.range = 30;
		flashlight.AddComponent<SL_lightBlinker>();
		flashlight.AddComponent<SL_qualitySetup>();
		SL_flashLight flashScript = flashlight.AddComponent<SL_flashLight>();
		flashScript.flashl = flashl;
		flashScript.asLampColor = new Color(1, 0.6f, 0.2f);
		flashScript.asLampRange = 15;
		flashScript.flashlightSound = new AudioClip("flashlightSound");

		GameObject book = Make("book", cam, 0, -0.3f, 0.5f);
		Show(book, "bookPage");
		book.AddComponent<Animation>().AddClip(new AnimationClip("close"), "close");
		book.animation.Play();
		SL_fileBook bookScript = book.AddComponent<SL_fileBook>();
		bookScript.openSound = new AudioClip("bookOpen");
		bookScript.closeSound = new AudioClip("bookClose");

		GameObject gui = Make("SL_GUI", cam);
		SL_GUI guiScript = gui.AddComponent<SL_GUI>();
		guiScript.titleText = Text("titleText", gui, Color.clear);
		guiScript.ttBG = Show(Make("titleBG", gui), "titleBG");
		guiScript.characterText = Text("characterText", gui, Color.clear);
		guiScript.ctBG = Show(Make("characterBG", gui), "characterBG");
		guiScript.visibleText = Color.white;
		guiScript.visibleBG = new Color(0, 0, 0, 0.5f);
		guiScript.darkScreenMaterial = Show(Make("darkScreen", gui), "darkScreen").material;
		guiScript.pauseBGMaterial = Show(Make("pauseBG", gui), "pauseBG").material;
		gui.AddComponent<SL_ingameGUI>().skin = new GUISkin();

		GameObject hud = Make("extrasGUI", cam);
		SL_extrasGUI hudScript = hud.AddComponent<SL_extrasGUI>();
		hudScript.timer = Text("timer", hud, Color.white);
		hudScript.batteryAtlas = Pictures("battery", 5);
		hudScript.batteryRenderer = Show(Make("battery", hud), "battery");

		GameObject slender = Make("SLENDER", null, 0, 0, -300);
		SL_slender slenderScript = slender.AddComponent<SL_slender>();
		GameObject bone = Make("hipek", slender, 0, 1.7f, 0);
		Show(bone, "slender");
		slenderScript.pawn = bone;
		foreach (string n in new[] { "Armature", "ROOT", "tail1", "tail2", "neck", "head" }) bone = Make(n, bone, 0, n == "head" ? 1.5f : 0, 0);
		Make("slenderLight", slender, 0, 3, 0).AddComponent<Light>().intensity = 0.5f;
		slenderScript.deathCollider = Trigger(Make("slenderBodyCollider", slender), 1).GetComponent<Collider>();
		slenderScript.mainCameraObject = cam.GetComponent<Camera>();

		SL_Game game = Make("SL_Game").AddComponent<SL_Game>();
		game._mouseLooks = new[] { mouseLook };
		game.ambiTracks = Enumerable.Range(1, 6).Select(i => Loop(Make("ambience" + i, game.gameObject), "ambience" + i, 0)).ToArray();
		game.sharedPageMaterial = new Material("page");
		game.bookPageMaterial = book.renderer.material;
		game.pagesTextures = Pictures("page", 13);
		game.powerStationFlare = Make("powerStationFlare", null, 10, 3, 30);
		GameObject items = Make("items", cam);
		foreach (string n in new[] { "beginKey", "stationKey", "exitKey" }) Make(n, items).active = false;
		game.itemsRoot = items.transform;
		game.endGameSong = Make("endGameSong");
		Sound(game.endGameSong, "endGameSong");
		game.toActivateOnEndGame = new[] { Make("endGameLights", null, -30, 5, 0) };
		game.exitObject = Trigger(Make("exit", null, -30, 0, 0), 2);
		game.exitObject.AddComponent<SL_exit>();
		playerScript.endGameFlare = Make("exitFlare", game.exitObject, 0, 3, 0);
		game.exitObject.active = false;

		GameObject terrain = Make("terrain");
		SL_weatherMaster weather = Make("weather").AddComponent<SL_weatherMaster>();
		weather._terrain = terrain.AddComponent<Terrain>();
		weather.CTS = terrain.AddComponent<CustomTerrainScript>();
		weather.rainAmbient = Loop(Make("rainAmbient", weather.gameObject), "rainAmbient", 1);
		weather.forestAmbient = Loop(Make("forestAmbient", weather.gameObject), "forestAmbient", 0);
		GameObject bolt = Make("lightning", null, 0, 100, 50);
		bolt.AddComponent<Light>().type = LightType.Directional;
		weather._lightning = bolt.AddComponent<lightning>();
		weather.skyMaterial = new Material("sky");
		weather.eveningSkyColor = new Color(0.8f, 0.5f, 0.4f);
		weather.nightSkyColor = new Color(0.05f, 0.05f, 0.1f);
		weather.eveningTerrainColor = new Color(0.6f, 0.5f, 0.3f);
		weather.nightTerrainColor = new Color(0.1f, 0.1f, 0.2f);
		weather.suns = cam.GetComponent<SunShafts>();

		Door("firstDoors", 10, "beginKey", true);
		Door("door", 20, "null", false);
		Door("powerStationDoor", 30, "powerStationKey", false);

		GameObject spots = Make("buildingSpots");
		foreach (float x in new[] { 6f, 10f, 8f }) Show(Make("spot", spots, x, 0, x == 8 ? 47 : 44), "spot").gameObject.AddComponent<SL_homeSlenderSpot>();
		spots.SetActiveRecursively(false);
		slenderScript.spotRoots = new[] { spots };
		SL_triggerZone zone = Trigger(Make("buildingEntrance", null, 8, 0, 40), 1).AddComponent<SL_triggerZone>();
		zone.changeFootsteps = true;
		zone.footstepsClip = new AudioClip("footstepWood");
		zone.buildingEntrance = true;
		zone.spotRoot = spots;
		zone.activator = zone.activate = true;
		zone.ifActivatorObject = Make("buildingLight", null, 8, 3, 45);
		zone.ifActivatorObject.active = false;
		zone.ambientLowPassFilterValue = 2000;
		SL_triggerZoneReset reset = Trigger(Make("buildingExit", null, 8, 0, 50), 1).AddComponent<SL_triggerZoneReset>();
		reset.resetFootstepsSound = reset.resetAmbientEffects = true;
		reset.spotRoot = spots;

		GameObject lamp = Trigger(Make("lamp", null, 8, 0, 56), 1.5f);
		Sound(lamp, "sparks");
		SL_dynamicLight lampScript = lamp.AddComponent<SL_dynamicLight>();
		lampScript.sparkles = Make("sparkles", lamp, 0, 3, 0).AddComponent<ParticleSystem>();
		lampScript._light = Make("lampLight", lamp, 0, 3, 0).AddComponent<Light>();
		lampScript._light.gameObject.AddComponent<SL_qualitySetup>();
		lampScript.canBurn = true;
		lampScript.burnSound = new AudioClip("lampBurn");
		lampScript.lowEnergyColor = new Color(0.3f, 0.3f, 0.2f);

		Trigger(Make("deathTrigger", null, 30, 0, 0), 2).AddComponent<SL_deathTrigger>().dieFX = new AudioClip("dieFX");

		for (int i = 1; i <= 12; i++) PickUp("page" + i.ToString("00"), 0, 4 * i, "null", game);
		GameObject goals = Make("goals");
		goals.AddComponent<SL_goalRandom>().goals = new[] { "a", "b", "c" }.Select((n, i) => PickUp("page13" + n, 0, 52 + 4 * i, "null", game)).ToArray();
		for (int i = 1; i <= 6; i++) PickUp("photo" + i.ToString("00"), -8, 4 * i, "photo" + i.ToString("00"), game);
	}

	static void Door(string name, float z, string key, bool first) {
		GameObject door = Make(name, null, 8, 0, z);
		AnimationClip open = new AnimationClip("doorOpen");
		door.AddComponent<Animation>().AddClip(open, "doorOpen");
		SL_doorsState state = door.AddComponent<SL_doorsState>();
		GameObject a = Trigger(Make("doorTrigger_A", door, 0, 0, -2), 1), b = Trigger(Make("doorTrigger_B", door, 0, 0, 2), 1);
		foreach (GameObject t in new[] { a, b }) {
			SL_doorsTerminal terminal = t.AddComponent<SL_doorsTerminal>();
			terminal.doorsState = state;
			terminal.doorAnimation = door;
			terminal.openAnimation = open;
			terminal.secondTrigger = t == a ? b : a;
			terminal.openSound = new AudioClip("doorOpen");
			terminal.closeSound = new AudioClip("doorClose");
			terminal.closedSound = new AudioClip("doorLocked");
			terminal.areFirstDoors = first;
			terminal.itemRequiredName = key;
		}
	}

	static GameObject PickUp(string name, float x, float z, string photo, SL_Game game) {
		GameObject g = Trigger(Make(name, null, x, 0, z), 1);
		Show(g, "page").material = photo == "null" ? game.sharedPageMaterial : new Material(photo);
		SL_pickUp pickUp = g.AddComponent<SL_pickUp>();
		pickUp.photoName = photo;
		pickUp.pickUpSound = new AudioClip("pickUp");
		return g;
	}
}
