/*
 * Once enabled, this hides every fall collider and then checks each frame for a collider named
 * StartFalling, using a ray from rayPoint. On that hit it picks a random fall: it sets an animator
 * trigger, turns on the matching collider, shakes the camera and plays the sound. Polling stops
 * after the first hit.
 */
using System.Collections;
using UnityEngine;

public class BridgeFalling : MonoBehaviour {
    public Transform rayPoint;
    public Animator bridgeAnim;
    public GameObject[] fallColliders;
    RaycastHit hit;
    Ray ray;
    public LayerMask layerMask;
    public AudioClip bridgeFallingSound;

    void OnEnable() {
        foreach(GameObject _fall in fallColliders){
            _fall.SetActive(false);
        }
        StartCoroutine("StartAnime");
    }
    IEnumerator StartAnime() {
        while (true) {
            ray = new Ray(rayPoint.position, -rayPoint.up);
            if (Physics.Raycast(ray, out hit, 15, layerMask)) {
                if (hit.collider.name.Equals("StartFalling")) {
                    SelectAnime();
                    break;
                }
            }
            yield return 0;
        }
    }

    void SoundAndShakeCamera()
    {
        CameraController.Instance.ShakeCamera();
        if (bridgeFallingSound != null)
        {
            // The audio shortcut needs an AudioSource on this object.
            audio.PlayOneShot(bridgeFallingSound);
        }
    }

    void SelectAnime() {
        // The integer Random.Range excludes its upper bound, so type is 0 to 3. Type 0 matches no
        // branch, so roughly one bridge in four neither falls nor shakes.
        int type = Random.Range(0, 4);
        if (type == 1)
        {
            bridgeAnim.SetTrigger("FallLeft");
            // The left fall enables collider 1, the right fall collider 0 and the middle fall
            // collider 2, so fallColliders needs at least three entries.
            fallColliders[1].SetActive(true);
            SoundAndShakeCamera();
        }
        else if (type == 2)
        {
            bridgeAnim.SetTrigger("FallRight");
            fallColliders[0].SetActive(true);
            SoundAndShakeCamera();

        }
        else if (type == 3)
        {
            bridgeAnim.SetTrigger("FallMiddle");
            fallColliders[2].SetActive(true);
            SoundAndShakeCamera();

        }
    }
}
