/*
 * Undoes SL_triggerZone when the player enters. It can reopen the ambient low-pass filter to 22000
 * Hz, restore the default footsteps and mark the player as outdoors. It also hides the spot root
 * so SL_slender no longer picks it.
 */
using UnityEngine;

public class SL_triggerZoneReset : MonoBehaviour {
    AudioLowPassFilter ambientLowPassFilter;
    public bool resetFootstepsSound;
    public bool resetAmbientEffects;
    public GameObject spotRoot;
    /// <summary>
    /// On by default, so each reset zone marks the player outdoors unless this is cleared.
    /// </summary>
    public bool resetInBuilding = true;
	// Use this for initialization
	void Start () {
        ambientLowPassFilter = GameObject.Find("sourceC").GetComponent<AudioLowPassFilter>();
	}
    void OnTriggerEnter(Collider other) {
        if (other.name == "PLAYER") {
            if (resetAmbientEffects) {
                ambientLowPassFilter.cutoffFrequency = 22000;
            }
            if (resetFootstepsSound) {
                SL_Player.instance.resetFootsteps();
            }
            if (resetInBuilding) {
                SL_Player.instance.insideBuilding = false;
            }
            
            if (spotRoot != null)
            {
                spotRoot.SetActiveRecursively(false);
            }
        }
    }
    void OnDrawGizmos() {
    }
}
