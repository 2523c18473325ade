/*
 * Keeps the game's settings in PlayerPrefs and mirrors them into public fields that other scripts
 * read through the static instance. Start runs once and survives scene loads. It restores or picks
 * the screen resolution, writes a default for every missing key, then copies all keys into the
 * fields with updateLocalVariables. Menu code changes a setting through changeVariable or
 * setScreenResolution, which write the prefs first and then reload the fields. When the game level
 * loads, OnLevelWasLoaded sets camera effects and quality settings to match the fields, and a
 * return to the menu reloads them.
 */
using UnityEngine;

public class SL_master : MonoBehaviour {
    /// <summary>
    /// Set in Start. Scripts in later scenes, such as SL_qualitySetup, read the settings through
    /// it, so this object must have started before they run.
    /// </summary>
    public static SL_master instance;
    public Resolution currentResolution;
    public Resolution[] resolutions;
    /// <summary>
    /// Extras flags read from prefs; OnLevelWasLoaded treats the value 2 as switched on for the HUD
    /// and black-and-white extras.
    /// </summary>
    public int EXTRAS_hud;
    public int EXTRAS_blackwhite;
    public int EXTRAS_lamp;
    /// <summary>
    /// One flag per photograph; updateLocalVariables unlocks the lamp extra once all six equal 1.
    /// </summary>
    public int photo01;
    public int photo02;
    public int photo03;
    public int photo04;
    public int photo05;
    public int photo06;
    public Texture2D[] tex_photographs;
    public Texture2D tex_noPhoto;
    /// <summary>
    /// Effect toggles. Start and every changeVariable call overwrite these with the stored prefs,
    /// so inspector values only hold until then.
    /// </summary>
    public bool DOF = true;
    public bool BLOOM = true;
    public bool NOISE = true;
    public bool SHAFTS = true;
    public bool SSAO = true;
    public bool COLORC = true;
    /// <summary>
    /// Quality choices kept as the strings stored in prefs. OnLevelWasLoaded and SL_qualitySetup
    /// compare them against fixed words, and any other word leaves that setting unchanged.
    /// </summary>
    public string shadows = "soft";
    public string shadowsResolution = "high";
    public string textures = "high";
    public string aniso = "true";
    public float VOLUME = 1.0f;
    /// <summary>
    /// False after the first updateLocalVariables call; until then OnLevelWasLoaded does not reload
    /// settings for the menu.
    /// </summary>
    bool firstVisit = true;
	void Start () {
        // Keeps the component alive across scene loads, so the settings and OnLevelWasLoaded carry
        // on in every later scene.
        DontDestroyOnLoad(this);
        instance = this;
        Application.targetFrameRate = 60;

        //GET RESOLUTIONS
        resolutions = Screen.resolutions;
        // RESSET marks that a resolution has been stored. On the first run the last entry of the
        // supported list is applied fullscreen and saved as resX and resY.
        if (!PlayerPrefs.HasKey("RESSET")) {            
            currentResolution = resolutions[resolutions.Length - 1];
            Screen.SetResolution(currentResolution.width, currentResolution.height, true);
            PlayerPrefs.SetInt("resX", currentResolution.width);
            PlayerPrefs.SetInt("resY", currentResolution.height);
            PlayerPrefs.SetInt("RESSET", 1);
        }
        else if (PlayerPrefs.HasKey("RESSET")) {
            // Later runs apply the saved size fullscreen without checking it against the supported
            // list.
            currentResolution.width = PlayerPrefs.GetInt("resX");
            currentResolution.height = PlayerPrefs.GetInt("resY");
            Screen.SetResolution(currentResolution.width, currentResolution.height, true);
        }

        // Every missing key gets a default here, so later reads never fall back to the PlayerPrefs
        // default of 0 or an empty string. With those defaults the effects would read as off and
        // the quality strings would match none of the expected words.
        if (!PlayerPrefs.HasKey("DOF")) {
            PlayerPrefs.SetInt("DOF", 1);
        }
        if (!PlayerPrefs.HasKey("BLOOM")) {
            PlayerPrefs.SetInt("BLOOM", 1);
        }
        if (!PlayerPrefs.HasKey("NOISE")) {
            PlayerPrefs.SetInt("NOISE", 1);
        }
        if (!PlayerPrefs.HasKey("SHAFTS")) {
            PlayerPrefs.SetInt("SHAFTS", 1);
        }
        if (!PlayerPrefs.HasKey("SSAO")) {
            PlayerPrefs.SetInt("SSAO", 1);
        }
        if (!PlayerPrefs.HasKey("COLORC")) {
            PlayerPrefs.SetInt("COLORC", 1);
        }
        // DFCT holds the difficulty word read by SL_slender and SL_weatherMaster; new players
        // start on normal.
        if (!PlayerPrefs.HasKey("DFCT")) {
            PlayerPrefs.SetString("DFCT", "normal");
        }
        if (!PlayerPrefs.HasKey("VOLUME")) {
            PlayerPrefs.SetFloat("VOLUME", 1.0f);
        }

        if (!PlayerPrefs.HasKey("shadows")) {
            PlayerPrefs.SetString("shadows", "soft");
        }
        if (!PlayerPrefs.HasKey("shadowsResolution")) {
            PlayerPrefs.SetString("shadowsResolution", "high");
        }
        if (!PlayerPrefs.HasKey("textures")) {
            PlayerPrefs.SetString("textures", "high");
        }
        if (!PlayerPrefs.HasKey("aniso")) {
            PlayerPrefs.SetString("aniso", "true");
        }

        // Extras and photographs start locked at 0.
        if (!PlayerPrefs.HasKey("EXTRAS_hud")) {
            PlayerPrefs.SetInt("EXTRAS_hud", 0);
        }
        if (!PlayerPrefs.HasKey("EXTRAS_blackwhite")) {
            PlayerPrefs.SetInt("EXTRAS_blackwhite", 0);
        }
        if (!PlayerPrefs.HasKey("EXTRAS_lamp")) {
            PlayerPrefs.SetInt("EXTRAS_lamp", 0);
        }
        if (!PlayerPrefs.HasKey("photo01")) {
            PlayerPrefs.SetInt("photo01", 0);
        }
        if (!PlayerPrefs.HasKey("photo02")) {
            PlayerPrefs.SetInt("photo02", 0);
        }
        if (!PlayerPrefs.HasKey("photo03")) {
            PlayerPrefs.SetInt("photo03", 0);
        }
        if (!PlayerPrefs.HasKey("photo04")) {
            PlayerPrefs.SetInt("photo04", 0);
        }
        if (!PlayerPrefs.HasKey("photo05")) {
            PlayerPrefs.SetInt("photo05", 0);
        }
        if (!PlayerPrefs.HasKey("photo06")) {
            PlayerPrefs.SetInt("photo06", 0);
        }

        // Fills the fields only after all defaults exist.
        updateLocalVariables();
	}
    /// <summary>
    /// Flips the flag whose key equals name and stores it as 1 or 0, then reloads every field from
    /// prefs, so each field stays in step with its key. For VOLUME nothing is toggled: the caller
    /// sets instance.VOLUME first and this call stores it. An unknown name only reloads.
    /// </summary>
    public void changeVariable(string name) {
        if (name == "DOF") {
            DOF = !DOF;
            if (!DOF)
            {
                PlayerPrefs.SetInt("DOF", 0);
            }
            else
            {
                PlayerPrefs.SetInt("DOF", 1);
            }
        }
        if (name == "BLOOM") {
            BLOOM = !BLOOM;
            if (!BLOOM)
            {
                PlayerPrefs.SetInt("BLOOM", 0);
            }
            else
            {
                PlayerPrefs.SetInt("BLOOM", 1);
            }
        }
        if (name == "NOISE") {
            NOISE = !NOISE;
            if (!NOISE)
            {
                PlayerPrefs.SetInt("NOISE", 0);
            }
            else
            {
                PlayerPrefs.SetInt("NOISE", 1);
            }
        }
        if (name == "SHAFTS") {
            SHAFTS = !SHAFTS;
            if (!SHAFTS)
            {
                PlayerPrefs.SetInt("SHAFTS", 0);
            }
            else
            {
                PlayerPrefs.SetInt("SHAFTS", 1);
            }
        }
        if (name == "SSAO") {
            SSAO = !SSAO;
            if (!SSAO)
            {
                PlayerPrefs.SetInt("SSAO", 0);
            }
            else
            {
                PlayerPrefs.SetInt("SSAO", 1);
            }
        }
        if (name == "COLORC") {
            COLORC = !COLORC;
            if (!COLORC)
            {
                PlayerPrefs.SetInt("COLORC", 0);
            }
            else
            {
                PlayerPrefs.SetInt("COLORC", 1);
            }
        }
        if (name == "VOLUME") {
            PlayerPrefs.SetFloat("VOLUME", SL_master.instance.VOLUME);
        }
        updateLocalVariables();
    }
    /// <summary>
    /// Copies every stored setting into the fields. Any nonzero int counts as on, so a stored 2 for
    /// DOF still reads true.
    /// </summary>
    public void updateLocalVariables() {
        if (PlayerPrefs.GetInt("DOF") == 0)
        {
            DOF = false;
        }
        else
        {
            DOF = true;
        }
        if (PlayerPrefs.GetInt("BLOOM") == 0)
        {
            BLOOM = false;
        }
        else
        {
            BLOOM = true;
        }
        if (PlayerPrefs.GetInt("NOISE") == 0)
        {
            NOISE = false;
        }
        else
        {
            NOISE = true;
        }
        if (PlayerPrefs.GetInt("SHAFTS") == 0)
        {
            SHAFTS = false;
        }
        else
        {
            SHAFTS = true;
        }
        if (PlayerPrefs.GetInt("SSAO") == 0)
        {
            SSAO = false;
        }
        else
        {
            SSAO = true;
        }
        if (PlayerPrefs.GetInt("COLORC") == 0)
        {
            COLORC = false;
        }
        else
        {
            COLORC = true;
        }

        // Strings and volume are taken as stored, with no check against the expected words.
        shadows = PlayerPrefs.GetString("shadows");
        shadowsResolution = PlayerPrefs.GetString("shadowsResolution");
        textures = PlayerPrefs.GetString("textures");
        aniso = PlayerPrefs.GetString("aniso");
        VOLUME = PlayerPrefs.GetFloat("VOLUME");

        EXTRAS_hud = PlayerPrefs.GetInt("EXTRAS_hud");
        EXTRAS_blackwhite = PlayerPrefs.GetInt("EXTRAS_blackwhite");
        EXTRAS_lamp = PlayerPrefs.GetInt("EXTRAS_lamp");
        photo01 = PlayerPrefs.GetInt("photo01");
        photo02 = PlayerPrefs.GetInt("photo02");
        photo03 = PlayerPrefs.GetInt("photo03");
        photo04 = PlayerPrefs.GetInt("photo04");
        photo05 = PlayerPrefs.GetInt("photo05");
        photo06 = PlayerPrefs.GetInt("photo06");
        // When all six photo flags are exactly 1 and the lamp is still 0, the lamp is stored as 1
        // at once, so it stays unlocked even if a photo flag later changes.
        if (photo01 == 1 && photo02 == 1 && photo03 == 1 && photo04 == 1 && photo05 == 1 && photo06 == 1 && PlayerPrefs.GetInt("EXTRAS_lamp") == 0) {
            PlayerPrefs.SetInt("EXTRAS_lamp", 1);
            EXTRAS_lamp = 1;
        }
        firstVisit = false;
    }
    /// <summary>
    /// Unity calls this after each scene load. For the game level it only switches camera effects
    /// off, so an effect whose flag is on keeps whatever state the scene gave it. It expects
    /// Camera.main to carry every listed effect component.
    /// </summary>
    void OnLevelWasLoaded() {
        if (Application.loadedLevelName == "slender_clone") {            
            Debug.Log("loadl");
            Camera cam = Camera.main;            
            if (!DOF) {
                cam.GetComponent<DepthOfField34>().enabled = false;                
            }            
            if (!BLOOM) {
                cam.GetComponent<BloomAndLensFlares>().enabled = false;                
            }            
            if (!NOISE) {
                cam.GetComponent<NoiseEffect>().enabled = false;                
            }            
            if (!SHAFTS) {
                cam.GetComponent<SunShafts>().enabled = false;                
            }
            if (!SSAO) {
                cam.GetComponent<SSAOEffect>().enabled = false;                
            }
            if (!COLORC) {
                cam.GetComponent<ColorCorrectionEffect>().enabled = false;                
            }

            // Grayscale stays on only when the black-and-white extra equals 2; 0 or 1 turns it
            // off.
            if (EXTRAS_blackwhite != 2)
            {
                cam.GetComponent<GrayscaleEffect>().enabled = false;                
            }

            // Shadow resolution selects a whole quality level by index: high 5, medium 7, low 6.
            // This runs before the texture and anisotropic lines because a quality level carries
            // its own values for both, which would otherwise replace the choices made below.
            if (shadowsResolution == "high") {
                QualitySettings.SetQualityLevel(5);                
            }
            else if (shadowsResolution == "medium") {
                QualitySettings.SetQualityLevel(7);
            }
            else if (shadowsResolution == "low") {
                QualitySettings.SetQualityLevel(6);                
            }

            // masterTextureLimit drops that many mip levels. High keeps full size, medium halves
            // each side and low quarters it, so a 2048 texture becomes 512 on low.
            if (textures == "high") {
                QualitySettings.masterTextureLimit = 0;                
            }
            else if (textures == "medium") {
                QualitySettings.masterTextureLimit = 1;                
            }
            else if (textures == "low") {
                QualitySettings.masterTextureLimit = 2;                
            }

            if (aniso == "true") {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;                
            }
            else if (aniso == "false") {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;                
            }

            // The extras HUD object survives only when EXTRAS_hud is 2.
            if (EXTRAS_hud != 2) {
                Destroy(GameObject.Find("extrasGUI"));
            }
        }

        // Back in the menu after startup, the fields are reloaded so changes made to prefs
        // elsewhere show up.
        if (Application.loadedLevelName == "SL_menu" && !firstVisit) {
            updateLocalVariables();
        }        
    }

    /// <summary>
    /// Applies a size fullscreen and stores it for the next run's Start. The caller picks x and y,
    /// and nothing checks them against the supported list.
    /// </summary>
    public void setScreenResolution(int x, int y) {
        currentResolution.width = x; currentResolution.height = y;
        Screen.SetResolution(currentResolution.width, currentResolution.height, true);
        PlayerPrefs.SetInt("resX", currentResolution.width);
        PlayerPrefs.SetInt("resY", currentResolution.height);
    }
}
