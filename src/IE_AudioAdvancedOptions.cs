using UnityEngine;

[System.Serializable]
public class IE_AudioAdvancedOptions {
	public string id = "null";
	public float minRange = 10;
	public float maxRange = 50;
	public bool lowPassFilterEnabled;
	public bool reverbFilterEnabled;
	public AnimationCurve dryLevel;
	public AnimationCurve reverbLevel;
}
