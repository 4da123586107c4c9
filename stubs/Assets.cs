// Stand-ins for the store assets that the scripts call: Realistic Car Controller (RCC_*), the
// minimap and HUD kit (bl_*), the game template's controller (GSF_GameController) and Voxel
// Busters' native plugins, whose namespaces the scripts only name. Each keeps what it is given.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
	public bool canControl;
}

public class RCC_Camera : MonoBehaviour {
	public float distance;
	public float height;
	public GameObject playerCar;

	public void SetPlayerCar(GameObject car) { playerCar = car; }
}

public class RCC_CameraOrbit : MonoBehaviour {
	public Transform target;
}

public class bl_MiniMap : MonoBehaviour {
	public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour {
	public void HideItem() { enabled = false; }
}

public class bl_Hud : MonoBehaviour {
	public void Hide() { enabled = false; }
}

public class GSF_GameController : MonoBehaviour { }

namespace VoxelBusters.NativePlugins { }
namespace VoxelBusters.Utility { }
namespace VoxelBusters.NativePlugins.Internal { }
namespace VoxelBusters.NativePlugins.NativeFeatures.Notification { }
