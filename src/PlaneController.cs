/*
 * Every 20 to 30 seconds, teleports the object to a random path point's position and rotation,
 * then flies it along its local forward axis; each SelectPoint schedules the next.
 */
using UnityEngine;
using System.Collections;

public class PlaneController : MonoBehaviour {

    public Transform[] pathArray;

    public float speed;

    void OnEnable()
    {
        StartCoroutine("SelectPoint", GetRandomTime());
    }

    IEnumerator SelectPoint(float delay)
    {
        // Halts the previous flight so only one translate loop runs; the object stays still during
        // the wait.
        StopCoroutine("UpdateAction");
        yield return new WaitForSeconds(delay);
        int chosenPoint = Random.Range(0, pathArray.Length);
        transform.position = pathArray[chosenPoint].position;
        transform.rotation = pathArray[chosenPoint].rotation;
        StartCoroutine("SelectPoint", GetRandomTime());
        StartCoroutine("UpdateAction");
    }

    float GetRandomTime()
    {
        return Random.Range(20.0f, 30.0f);
    }

    IEnumerator UpdateAction()
    {
        while(true)
        {
            yield return null;
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }  
    }
    

}
