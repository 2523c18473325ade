/*
 * Resets time scale to normal, waits one second, then loads the SL_menu scene.
 */
using UnityEngine;
using System.Collections;

public class SL_preloader : MonoBehaviour {
    void Start() {
        Time.timeScale = 1;
        StartCoroutine(count());
    }
	IEnumerator count () {
        Debug.Log("asd");
        yield return new WaitForSeconds(1);
        Application.LoadLevel("SL_menu");        
	}
}
