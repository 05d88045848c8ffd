/*
 * Each enable turns the collider back on as a solid, non-trigger collider.
 */
using UnityEngine;

public class ObstacleTriggerFalse : MonoBehaviour 
{

    void OnEnable()
    {
        collider.enabled = true;
        collider.isTrigger = false;
    }
}
