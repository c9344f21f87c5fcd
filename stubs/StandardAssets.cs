// Stand-ins for two of Unity's standard assets, not their code: plain components the scripts switch
// off or set.
namespace UnityStandardAssets.ImageEffects
{
	public class ScreenOverlay : UnityEngine.MonoBehaviour { }
}

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : UnityEngine.MonoBehaviour
	{
		public float RotationY;
	}
}
