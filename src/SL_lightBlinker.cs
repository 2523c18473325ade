/*
 * Each LateUpdate adds a random 0 to 0.14 to the attached light's intensity whenever it is at
 * least 0.1.
 */
using UnityEngine;

public class SL_lightBlinker : MonoBehaviour 
{
    Light _light;

    void Start()
    {
        _light = gameObject.GetComponent<Light>();
    }

    void LateUpdate()
    {
        if (_light.intensity >= 0.1f)
        {
            _light.intensity = _light.intensity + Random.Range(0, 15) * 0.01f;
        }
    }
}
