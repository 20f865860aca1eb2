// Stand-in for Unity's Standard Assets: ThirdPersonUserControl, a plain behaviour that
// EnablePlayerControl switches on, and the Cameras namespace that ControllersActiveScript names.
namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonUserControl : UnityEngine.MonoBehaviour
	{
	}
}

namespace UnityStandardAssets.Cameras
{
}
