/*
 * Sets the shadow type of this object's Light at startup from SL_master.instance.shadows: soft,
 * hard or none. Any other word, or a missing Light, leaves the shadows as they are.
 */
using UnityEngine;

public class SL_qualitySetup : MonoBehaviour {
    /// <summary>
    /// Clearing this skips the shadow setup.
    /// </summary>
    public bool light = true;
    void Start() {
        if (light)
        {
            if (gameObject.GetComponent<Light>())
            {
                if (SL_master.instance.shadows == "soft")
                {
                    gameObject.GetComponent<Light>().shadows = LightShadows.Soft;
                }
                else if (SL_master.instance.shadows == "hard")
                {
                    gameObject.GetComponent<Light>().shadows = LightShadows.Hard;
                }
                else if (SL_master.instance.shadows == "none")
                {
                    gameObject.GetComponent<Light>().shadows = LightShadows.None;
                }
            }
        }
    }
}
