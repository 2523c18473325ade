/*
 * Blends the scene between two looks with one value, weather, from 0 to 1. Higher values mean more
 * rain sound, grass waving, particles and lightning range, and a sky and terrain rim nearer the
 * evening colours. Start finds the player's particle systems and sets sky, rim and sun shafts
 * once; on easy and hard these stay fixed, and hard also forces weather to 0. Update clamps
 * weather each frame and applies it, stopping rain particles while the player is inside a
 * building.
 */
using UnityEngine;

public class SL_weatherMaster : MonoBehaviour {
	public static SL_weatherMaster instance;
	ParticleSystem rain;
	ParticleSystem dots;
	ParticleSystem fog;	

	public AudioSource rainAmbient;
	public AudioSource forestAmbient;	

	public Terrain _terrain;
	
	public lightning _lightning;
    public Material skyMaterial;
    public Color eveningSkyColor;
    public Color nightSkyColor;
    public SunShafts suns;    
    public CustomTerrainScript CTS;
    public Color eveningTerrainColor;
    public Color nightTerrainColor;
    public float weather = 1;
    bool sunsAvailable = true;
    bool shouldChangeTime = true;
	// Use this for initialization
	void Start () {
        instance = this;
		GameObject player = GameObject.Find("PLAYER");
		rain = player.transform.Find("rain").GetComponent<ParticleSystem>();
		dots = player.transform.Find("dots").GetComponent<ParticleSystem>();
		fog = player.transform.Find("fog").GetComponent<ParticleSystem>();
        // Sun shafts are driven only when the SHAFTS pref is on.
        if (PlayerPrefs.GetInt("SHAFTS") == 0) {
            sunsAvailable = false;
        }
        if (PlayerPrefs.GetString("DFCT") == "easy") {
            shouldChangeTime = false;
        }
        if (PlayerPrefs.GetString("DFCT") == "hard")
        {
            shouldChangeTime = false;
            weather = 0;
        }
        skyMaterial.SetColor("_Tint", Color.Lerp(nightSkyColor, eveningSkyColor, weather));
        CTS.rimColor = Color.Lerp(eveningTerrainColor, nightTerrainColor, 1 - weather); 
		suns.sunShaftIntensity = Mathf.Lerp(0, 0.15f, weather);
	}
	void Update () {
        if (weather <= 0) {
            weather = 0;
        }
        if (weather >= 1) {
            weather = 1;
        }
        rainAmbient.volume = weather;
        forestAmbient.volume = 1-weather;         

        _terrain.terrainData.wavingGrassAmount = weather*0.45f;
        
        // Lightning range is weather times 10, rounded, so 0.46 gives 5; its multiplier runs the
        // other way.
        _lightning.rangeFreq = Mathf.RoundToInt(weather*10);
        _lightning.weatherMultiplier = 1-weather;        

		if (shouldChangeTime) {
            skyMaterial.SetColor("_Tint", Color.Lerp(nightSkyColor, eveningSkyColor, weather));
		}
		if (shouldChangeTime) {
            CTS.rimColor = Color.Lerp(eveningTerrainColor, nightTerrainColor, 1 - weather);
		}
        if (sunsAvailable && shouldChangeTime) {
			suns.sunShaftIntensity = Mathf.Lerp(0, 0.15f, weather);
		}	
		if (!SL_Player.instance.insideBuilding) {			
			// At weather 0.5 this emits 500 rain and 1000 dot particles per second.
			rain.emissionRate = 1000 * weather;
			dots.emissionRate = 2000 * weather;         			
		}else{
			rain.emissionRate = 0;
			dots.emissionRate = 0;
		}
		
	}
}
