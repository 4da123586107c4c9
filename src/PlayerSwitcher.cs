/*
 * Hands control from the excavator to a chosen truck by enabling that truck's controls and
 * physics, hiding the excavator controls, and pointing the tagged camera and minimap at the truck.
 */
using UnityEngine;

public class PlayerSwitcher : MonoBehaviour
{
    public GSF_GameController gsf;
    public RCC_CarControllerV3[] Trucks;
    public GameObject[] TruckObj;
    public GameObject ExcavatorControls;
    public RCC_CarControllerV3 Excavator;

    public void SwitchPlayer(int index)
    {
        // index must be valid for Trucks, and it picks the truck that gets control, camera and
        // minimap focus.
        Trucks[index].canControl = true;
        Excavator.canControl = false;
        ExcavatorControls.SetActive(false);
        // Clearing isKinematic lets physics move the truck's rigidbody.
        Trucks[index].gameObject.GetComponent<Rigidbody>().isKinematic = false;


        GameObject.FindGameObjectWithTag("Camera").GetComponent<RCC_Camera>().SetPlayerCar(Trucks[index].gameObject);
        GameObject.FindGameObjectWithTag("Camera").GetComponent<RCC_Camera>().distance = 7.65f;
        GameObject.FindGameObjectWithTag("Camera").GetComponent<RCC_Camera>().height = 4.5f;
        GameObject.FindGameObjectWithTag("Camera").GetComponent<RCC_Camera>().enabled = true;
        // The follow camera is switched on and the orbit camera off, but the orbit camera's target
        // is still set to the truck.
        GameObject.FindGameObjectWithTag("Camera").GetComponent<RCC_CameraOrbit>().enabled = false;
        GameObject.FindGameObjectWithTag("Camera").GetComponent<RCC_CameraOrbit>().target = Trucks[index].gameObject.transform;
        GameObject.FindGameObjectWithTag("MiniMap").GetComponent<bl_MiniMap>().m_Target= Trucks[index].gameObject;
    }
}
