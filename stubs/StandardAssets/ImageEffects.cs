// Stand-ins for the Standard Assets image effects and the terrain shader script: they draw, so here they are plain
// behaviours with just the fields that the game sets; SL_master switches them on and off.
using UnityEngine;

public class DepthOfField34 : MonoBehaviour { }

public class BloomAndLensFlares : MonoBehaviour { }

public class NoiseEffect : MonoBehaviour { }

public class SSAOEffect : MonoBehaviour { }

public class ColorCorrectionEffect : MonoBehaviour { }

public class GrayscaleEffect : MonoBehaviour { }

public class SunShafts : MonoBehaviour {
	public float sunShaftIntensity = 0.15f;
}

public class DistortionAndNoise : MonoBehaviour {
	public float grainIntensityMax = 0.05f;
	public float distortionAmplitudeScale = 0.002f;
}

public class CustomTerrainScript : MonoBehaviour {
	public Color rimColor;
}
