/*
 * When the player enters this trigger, it sets the ambient low-pass cutoff and optionally swaps
 * the footstep clip. It can also mark the player as inside a building, show a spot root for
 * SL_slender's indoor haunts and switch an object on or off. SL_triggerZoneReset undoes these
 * changes.
 */
using UnityEngine;

public class SL_triggerZone : MonoBehaviour {
    AudioLowPassFilter ambientLowPassFilter;
    public bool changeFootsteps;
    public AudioClip footstepsClip;
    public bool buildingEntrance;
    public GameObject spotRoot;
    public bool activator;
    public bool activate;
    public GameObject ifActivatorObject;
    /// <summary>
    /// A cutoff of 22000 Hz lets nearly all audible sound through; lower values muffle the
    /// ambience.
    /// </summary>
    public int ambientLowPassFilterValue =22000;
	// Use this for initialization
	void Start () {
        ambientLowPassFilter = GameObject.Find("sourceC").GetComponent<AudioLowPassFilter>();
	}
    void OnTriggerEnter(Collider other) {
        if (other.name == "PLAYER") {
            ambientLowPassFilter.cutoffFrequency = ambientLowPassFilterValue;
            if (changeFootsteps) {
                SL_Player.instance.footstepDirt = footstepsClip;
            }
            if (buildingEntrance) {
                SL_Player.instance.insideBuilding = true;                
            }            
            if (spotRoot != null) {
                spotRoot.SetActiveRecursively(true);
            }
            if (activator && activate) {
                ifActivatorObject.SetActiveRecursively(true);
            }
            if (activator && !activate) {
                ifActivatorObject.SetActiveRecursively(false);
            }
        }
    }
    void OnDrawGizmos() {
    }
}
