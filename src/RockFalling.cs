/*
 * Once enabled, this casts a ray 15 units down from startRay each frame until it hits a collider
 * named StartFalling. It then plays a legacy Animation clip and shakes the camera. The object's
 * own name picks the effect: Rock plays one of six rock clips at random, and Cave_collapse plays
 * the collapse clip. Any other name ends polling with nothing played. The loop breaks after the
 * first such hit, so each enable fires at most once.
 */
using System.Collections;
using UnityEngine;

public class RockFalling : MonoBehaviour {

    public Transform startRay;

    RaycastHit hit;
    Ray ray;
    public LayerMask layerMask;

    void OnEnable()
    {
        StartCoroutine("StartAnime");
    }
    IEnumerator StartAnime()
    {
        while (true)
        {
            // The ray is cast before the first yield, so a hit is checked on the enabling frame
            // itself.
            ray = new Ray(startRay.position, -startRay.up);
            if (Physics.Raycast(ray, out hit, 15, layerMask))
            {
                if (hit.collider.name.Equals("StartFalling"))
                {
                    if (name == "Rock")
                    {
                        // Range(0, 6) gives 0 to 5. Types 1 to 5 play V01 to V05, and 0 falls
                        // through to V06, so each clip has a one-in-six chance.
                        int type = Random.Range(0, 6);
                        if (type == 1)
                        {
                            animation.Play("Rock@V01");
                            CameraController.Instance.ShakeCamera();
                        }
                        else if (type == 2)
                        {
                            animation.Play("Rock@V02");
                            CameraController.Instance.ShakeCamera();

                        }
                        else if (type == 3)
                        {
                            animation.Play("Rock@V03");
                            CameraController.Instance.ShakeCamera();

                        }
                        else if (type == 4)
                        {
                            animation.Play("Rock@V04");
                            CameraController.Instance.ShakeCamera();

                        }
                        else if (type == 5)
                        {
                            animation.Play("Rock@V05");
                            CameraController.Instance.ShakeCamera();

                        }
                        else
                        {
                            animation.Play("Rock@V06");
                            CameraController.Instance.ShakeCamera();

                        }
                    }
                    else if (name == "Cave_collapse")
                    {
                        animation.Play("collapse");
                        CameraController.Instance.ShakeCamera();
                    }
                    // This break runs for every name once StartFalling is hit, so even an
                    // unmatched name stops polling.
                    break;
                }
            }
            yield return 0;
        }
    }
}
