using UnityEngine;

public class IE_AudioListener : MonoBehaviour {
	
	public static IE_AudioListener instance;
	
	void Awake () {
		instance = this;
	}
}
