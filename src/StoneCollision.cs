/*
 * Runs a timed task on a stone trigger. A layer-18 object staying inside starts one 3.5-second
 * coroutine and hides the icon. Leaving cancels it and shows the icon, and layer-19 contact does
 * the same and also resets the tag to Stone. If the tag is StoneDone when the timer ends, the task
 * is reported and this component removes itself. On level 6, the truck's count also rises and the
 * player may switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoneCollision : MonoBehaviour
{

    public SpriteRenderer Icon;
    /// <summary>
    /// Keeps OnTriggerStay from starting a new coroutine on every physics step.
    /// </summary>
    bool trigger;
    public PlayerSwitcher player;

    // Use this for initialization
    void Start()
    {

        Icon = gameObject.GetComponentInChildren<SpriteRenderer>();
    }



    void OnTriggerStay(Collider col)
    {

        if (col.gameObject.layer == 18)
        {
            if (!trigger)
            {
                Debug.Log("Helllo");
                trigger = true;

                StartCoroutine(CompleteTask(col.gameObject));
            }
            Icon.enabled = false;
        }
        if (col.gameObject.layer == 19)
        {
            gameObject.tag = "Stone";
            StopAllCoroutines();
            trigger = false;
            Icon.enabled = true;
        }

    }



    IEnumerator CompleteTask(GameObject go)
    {
        yield return new WaitForSeconds(3.5f);
        Debug.Log("Complete ho gya hai task");
        // Nothing in this class sets StoneDone, so with any other tag the wait ends with no
        // effect.
        if (gameObject.tag == "StoneDone")
        {
            GameManager.Instance.TaskComplete();
            // Destroy(this) removes only this component, at frame end, so the code below still
            // runs.
            Destroy(this);
            if(GameManager.Instance.CurrentLevel==6)
            {
                go.GetComponent<TruckInventory>().IncreaseCount();
                if(GameManager.Instance.Objectives==2)
                    {
                    player.SwitchPlayer(0);
                }

            }

        }
       
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.layer == 19)
        {
            gameObject.tag = "Stone";
            StopAllCoroutines();
            trigger = false;
            Icon.enabled = true;
        }

    }
    void OnTriggerExit(Collider col)
    {

        if (col.gameObject.layer == 18)
        {
               

            StopAllCoroutines();
            trigger = false;
            Icon.enabled = true;
        }
    }
}
