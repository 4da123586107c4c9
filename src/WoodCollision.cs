/*
 * Reports a task when a layer-18 object stays in this trigger, hiding the icon and untagging this
 * object meanwhile. On exit, the Tree tag and icon return.
 */
using UnityEngine;
using UnityEngine.UI;

public class WoodCollision : MonoBehaviour
{
    public SpriteRenderer Icon;





    /// <summary>
    /// trigger is never reset, so each wood object reports its task at most once.
    /// </summary>
    bool trigger = false;
    // Use this for initialization
    void Start()
    {
        Icon = gameObject.GetComponentInChildren<SpriteRenderer>();
    }

  void OnTriggerStay(Collider col)
    {
        Debug.Log("wood collision stay");


        if (col.gameObject.layer == 18)
        {

            gameObject.tag = "Untagged";
            Icon.enabled = false;
            if (!trigger)
            {
                Debug.Log("Helllo" + trigger);
                trigger = true;

                GameManager.Instance.TaskComplete();
            }
         
        }

    }

    void OnTriggerExit(Collider col)
    {
        Debug.Log("wood collision exit");
        if (col.gameObject.layer == 18)           
        {         
            gameObject.tag = "Tree";
            Icon.enabled = true;
        }
        // When an object tagged Claw leaves, its Excavator_Claw's TreeLog is cleared.
        if(col.gameObject.CompareTag("Claw"))
        {
            col.gameObject.GetComponent<Excavator_Claw>().TreeLog = null;


        }

    }
}
