// Stands in for Standard Assets' UnityStandardAssets.ImageEffects.BlurOptimized: a camera effect that is only switched on and off (enabled); nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
    }
}
