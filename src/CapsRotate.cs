using UnityEngine;

public class CapsRotate : MonoBehaviour
{
    public int capsRotationSpeed = 5;

    private void OnEnable()
    {
        StartCoroutine(UpdateRayCast());
    }

    System.Collections.IEnumerator UpdateRayCast()
    {
        while (true)
        {
            // Starts another 90-degree y tween every frame until the object is disabled.
            iTween.RotateBy(gameObject, iTween.Hash("y", 90f, "looptype", "linear", "speed", 20f));
            yield return 0;
        }
    }
}
