// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): components that only
// carry `enabled`; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour { }
    public class ImageEffectBase : MonoBehaviour { }
    public class BlurOptimized : PostEffectsBase { }
    public class Blur : MonoBehaviour { }
    public class MotionBlur : ImageEffectBase { }
}
