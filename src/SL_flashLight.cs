/*
 * Runs the player's flashlight. Update handles the on/off button and a scroll-wheel brightness
 * multiplier, FixedUpdate trails the camera, and energyRoutine drains energy and sets intensity
 * every 0.25 seconds. turnOff disables it for good. The open state of SL_fileBook and the DFCT
 * preference decide the intensity.
 */
using UnityEngine;
using System.Collections;

public class SL_flashLight : MonoBehaviour 
{
	public static SL_flashLight instance;
	
    public Light flashl;
    public bool on = true;
	
	float basicIntensity;
	
    public int energy = 3000;
    public float follow = 10;
	float lightMultiplier = 1;
	float internalLightMultiplier = 0.6f;
	
	Transform camTransform;
	Transform myTransform;
	
	public Color asLampColor;
	public float asLampRange;
	
	public AudioClip flashlightSound;
	
    void Start()
    {
		instance = this;
		
        basicIntensity = flashl.intensity;
		
        StartCoroutine(energyRoutine());
		
        camTransform = Camera.main.transform;
        myTransform = gameObject.transform;
		
		// EXTRAS_lamp 2 turns the light into a coloured point light and keeps SL_lightBlinker
		// running; any other value disables the blinker, which must be attached.
		if(SL_master.instance.EXTRAS_lamp==2)
		{
			flashl.type = LightType.Point;
			flashl.color = asLampColor;
			flashl.range = asLampRange;
		}
		else
		{
			gameObject.GetComponent<SL_lightBlinker>().enabled = false;
		}
		
		energy = 3000;
    }

    void Update()
    {
        // Only turnOff clears on; after that this button no longer toggles the light.
        if (Input.GetButtonUp("Flashlight") && on)
        {
            flashl.enabled = !flashl.enabled;
			IE_SoundPlayer.instance.playSound(flashlightSound, 1f, gameObject.transform, false, false, false, 1);
        }
		
		// The wheel is ignored while the book is open, since the book pages with it. The
		// multiplier stays within 0.25..1.
		if(Input.GetAxis("Mouse ScrollWheel")!=0 && !SL_fileBook.instance.opened )
		{
			lightMultiplier += Input.GetAxis("Mouse ScrollWheel");
			
			if(lightMultiplier<0.25f)
			{
				lightMultiplier = 0.25f;
			}
			
			if(lightMultiplier>1f)
			{
				lightMultiplier = 1;
			}
		}
    }

    void FixedUpdate()
    {
        // With follow 10 and a 0.02 s fixed step, the light closes 20% of its gap to the camera
        // each step.
        Vector3 flashlPosition = Vector3.Lerp(myTransform.position, camTransform.position, Time.fixedDeltaTime * follow);
        Quaternion flashlLookAt = Quaternion.Lerp(myTransform.rotation, camTransform.rotation, Time.fixedDeltaTime * follow);
		
        myTransform.position = flashlPosition;
        myTransform.rotation = flashlLookAt;
    }
	
	public void turnOff()
	{
		flashl.enabled = false;
		on = false;
	}
	

    IEnumerator energyRoutine()
    {
        yield return new WaitForSeconds(1.0f);
		
		// If SL_Game.instance is missing after the first second, the loop never starts and energy
		// never drains.
		if(SL_Game.instance!=null)
		{
			while (true)
			{
				// Multiplier 1 drains 2 per tick, so 3000 energy lasts 375 s. At 0.25, 0.5 rounds
				// to 0 and is raised to 1.
				int energyDrain = Mathf.RoundToInt(lightMultiplier*2);
				
				if(energyDrain<1)
				{
					energyDrain = 1;
				}
				
				if (flashl.enabled == true) energy = energy - energyDrain;
				
				if (energy <= 0)
				{
					energy = 0;
				}
				
				if (energy >= 5000)
				{
					energy = 5000;
				}
				
				if (SL_fileBook.instance != null)
				{
					if (!SL_fileBook.instance.opened)
					{
						if (PlayerPrefs.GetString("DFCT") == "normal" || PlayerPrefs.GetString("DFCT") == "hard")
						{
							if (energy < 100)
							{
								// Below 100 energy, intensity scales linearly, so 50 energy gives
								// half; any other DFCT value leaves intensity unchanged.
								flashl.intensity = (basicIntensity * (energy * 0.01f))*lightMultiplier*internalLightMultiplier;
							}
							else
							{
								flashl.intensity = (basicIntensity)*lightMultiplier*internalLightMultiplier;
							}
						}
						else if (PlayerPrefs.GetString("DFCT") == "easy")
						{
							flashl.intensity = (basicIntensity)*lightMultiplier*internalLightMultiplier;
						}
					}
					else
					{
						flashl.intensity = 0;
					}
				}
				else
				{
					if (PlayerPrefs.GetString("DFCT") == "normal" || PlayerPrefs.GetString("DFCT") == "hard")
					{
						if (energy < 100)
						{
							flashl.intensity = (basicIntensity * (energy * 0.01f))*lightMultiplier*internalLightMultiplier;
						}
						else
						{
							flashl.intensity = (basicIntensity)*lightMultiplier*internalLightMultiplier;
						}
					}
					else if (PlayerPrefs.GetString("DFCT") == "easy")
					{
						flashl.intensity = (basicIntensity)*lightMultiplier*internalLightMultiplier;
					}
				}
				
				yield return new WaitForSeconds(0.25f);
			}
		}
    }
}
