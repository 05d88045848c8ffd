/*
 * Each frame in bike mode, casts a ray forward from playerRayPoint, switches the player off the
 * bike when it hits an obstacle-tagged collider, then spins the tyres. Its state comes from the
 * PlayerManager and GameplayUIManager singletons.
 */
using System.Collections;
using UnityEngine;

public class BikeWheelMovement : MonoBehaviour
{
    public Transform[] bikeTyres;
    public int wheelRotationSpeed;
    public LayerMask layerMask;
    public Transform playerRayPoint;

    private Ray ray;
    private RaycastHit hit;

    
    private void OnEnable()
    {
        // Runs the loop until the coroutine is stopped or the GameObject is deactivated.
        StartCoroutine(UpdateRayCast());
    }
    private IEnumerator UpdateRayCast()
    {
        while (true)
        {
            if (PlayerManager.Instance.isBikemode)
            {
                Vector3 forw = playerRayPoint.TransformDirection(Vector3.forward) * 5;

                // The direction is normalized, so the ray reaches at most 5 units.
                if (Physics.Raycast(playerRayPoint.position, forw, out hit, 5, layerMask))
                {
                    if (hit.collider.CompareTag("FrontDieObstacles") || hit.collider.CompareTag("BackDieObstacles") ||  hit.collider.CompareTag("Obstacles"))
                    {
                       
                        if (!PlayerManager.Instance.playerControllerObjRef.BikeToManColiderControlMode)
                        {
                            // Disabling the collider keeps this obstacle from triggering again on
                            // later frames.
                            hit.collider.enabled = false;
                            PlayerManager.Instance.isBikeVerticalBarZero = true;
                            PlayerManager.Instance.playerControllerObjRef.BikeToManMode();
                        }
                    }
                }
              
                // Wheels turn on each bike-mode frame except when this flag is false and
                // PlayerManager.pause is set.
                if (!GameplayUIManager.Instance.isPauseAllTheUIProcess)
                {
                    if (!PlayerManager.Instance.pause)
                    {
                        RotateWheels();
                    }
                }
                else
                {
                    if (GameplayUIManager.Instance.isPauseAllTheUIProcess)
                    {
                        RotateWheels();
                    }
                }
            }

            yield return 0;
        }
    }

    void RotateWheels()
    {
        for (int i = 0; i < bikeTyres.Length; i++)
        {
            // Time.maximumDeltaTime is a fixed setting, not the frame's duration, so each frame
            // turns by the same angle: speed 100 with a setting of 0.1 gives 10 degrees.
            bikeTyres[i].Rotate(Vector3.right, wheelRotationSpeed * Time.maximumDeltaTime);
        }
    }
}
