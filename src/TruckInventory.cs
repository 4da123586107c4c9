/*
 * Counts IncreaseCount calls, and the second one deactivates the truck and hides its HUD and
 * minimap marker.
 */
using UnityEngine;

public class TruckInventory : MonoBehaviour
{

    private int count=0;




    public void IncreaseCount()
    {
        count++;
        if (count==2)
        {
            gameObject.SetActive(false);
            gameObject.GetComponent<bl_Hud>().Hide();
            gameObject.GetComponent<bl_MiniMapItem>().HideItem();
        }


    }
}
