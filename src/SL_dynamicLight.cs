/*
 * Makes a light flicker and spark by rolling 0 to 100 each fixed step. When something enters its
 * trigger, it may burn the light out for good.
 */
using UnityEngine;
using System.Collections;

public class SL_dynamicLight : MonoBehaviour 
{
    public ParticleSystem sparkles;
    public Light _light;
    public bool sync = true;
    public float lightFreq = 50;
    public float sparkleFreq = 50;
	
	public bool canBurn;
	public AudioClip burnSound;
	public int burnChance = 5;
    
	public Color lowEnergyColor;

    private Color baseColor;
	private bool burned;
	
    void Start()
    {
        baseColor = _light.color;
    }
	
    void FixedUpdate()
    {
		if(!burned)
		{
			// Here one roll is compared with both lightFreq and sparkleFreq, so with the defaults
			// of 50 the light is bright on exactly the steps that spark.
			if(!sync)
			{
				float tick = Random.value * 100;
				
				if (tick < lightFreq)
				{
					_light.color = baseColor;
				}
				else
				{
					_light.color = lowEnergyColor;
				}
				
				if (tick < sparkleFreq)
				{
					sparkles.Emit(50);
					gameObject.audio.Play();
				}
			}
			else
			{
				float tick = Random.value * 100;
				
				if (tick < sparkleFreq)
				{
					sparkles.Emit(50);
					gameObject.audio.Play();
					_light.color = baseColor;
				}
				else
				{
					_light.color = lowEnergyColor;
				}
			}
		}
    }
	
	void OnTriggerEnter()
	{
		if(canBurn)
		{
			// Range 0..99 against burnChance 5 gives a 5 in 100 chance per entry. Once burned, the
			// flicker stops and no further rolls happen.
			int ticket = Random.Range(0,100);
			
			if(ticket<burnChance && !burned)
			{
				burned = true;
				StartCoroutine(burn());
			}
		}
	}
	
	public IEnumerator burn()
	{
		IE_SoundPlayer.instance.playSound(burnSound, 1f, gameObject.transform, false, false, false, 1);
		_light.color = Color.white;
		_light.intensity = 10;
		sparkles.Emit(500);
		
		yield return new WaitForSeconds(0.3f);
		
		Destroy(_light.gameObject);
	}
}
