// Stand-in for the Standard Assets image effect; only its enabled switch is used.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : MonoBehaviour { }
}
