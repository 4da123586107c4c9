/*
 * Swaps this object for StonePrefab at the same position and rotation. It hides this object's HUD
 * and minimap marker, deactivates the object and reports a task.
 */
using UnityEngine;

public class StoneDestroy : MonoBehaviour
{
    public GameObject StonePrefab;

    public void GenerateStone()
    {
        Debug.Log("Pino in generate stone");
        StonePrefab.transform.position = gameObject.transform.position;
        StonePrefab.transform.rotation = gameObject.transform.rotation;
        StonePrefab.SetActive(true);
        this.gameObject.GetComponent<bl_Hud>().Hide();
        this.gameObject.GetComponent<bl_MiniMapItem>().HideItem();

        gameObject.SetActive(false);
        GameManager.Instance.TaskComplete();

 

    }
}
