/*
 * Holds one GameObject reference, which a log's trigger exit should clear.
 */
using UnityEngine;

public class Excavator_Claw : MonoBehaviour
{
    public GameObject TreeLog;
}
