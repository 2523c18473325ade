using UnityEngine;
using System.Collections;

public class lightning : MonoBehaviour {
	public int rangeFreq;
	public float weatherMultiplier;
	public float flashIntensity = 4;
	
	void Start () {
		light.enabled = false;
	}
	
	void FixedUpdate () {
		if (Random.Range(0, 2000) < rangeFreq && !light.enabled) {
			StartCoroutine(flash());
		}
	}
	
	IEnumerator flash () {
		light.intensity = flashIntensity * (1 + weatherMultiplier);
		light.enabled = true;
		yield return new WaitForSeconds(0.2f);
		light.enabled = false;
	}
}
