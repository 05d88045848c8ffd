using UnityEngine;

public class CapsRotate : MonoBehaviour
{
    public int capsRotationSpeed = 5;

    private void OnEnable()
    {
        StartCoroutine(UpdateRotation());
    }

    System.Collections.IEnumerator UpdateRotation()
    {
        while (true)
        {
            // Asks for the looping y tween every frame until the object is disabled; iTween drops
            // a call identical to the tween already running.
            iTween.RotateBy(gameObject, iTween.Hash("y", 90f, "looptype", "loop", "speed", 20f));
            yield return 0;
        }
    }
}
