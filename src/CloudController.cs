/*
 * Sweeps the object repeatedly from its local position at enable time to pointB, snapping back to
 * that start on each pass; OnEnable picks the pass duration and MoveLoop repeats MoveObject.
 */
using UnityEngine;
using System.Collections;

public class CloudController : MonoBehaviour {

   public int minSpeed;
   public int maxSpeed;
   /// <summary>
   /// the position where you want the object to go
   /// </summary>

   public Vector3 pointB;

   private float speed;

   void OnEnable()
   {
      // Integer overload with exclusive max, so minSpeed 3 and maxSpeed 6 give 3, 4 or 5.
      speed = Random.Range(minSpeed, maxSpeed);
      StartCoroutine("MoveLoop");
   }
    
   IEnumerator MoveLoop()
   {
      Vector3 pointA = transform.localPosition;
      while (true)
      {
         yield return StartCoroutine(MoveObject(transform, pointA, pointB, speed));
        
      }
   }

   IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
   {
      float i = 0.0f;
      // speed is seconds per pass: with 4, i rises by deltaTime/4 each frame and reaches 1 after
      // about 4 seconds.
      float rate = 1.0f / time;
      while (i < 1.0f)
      {
         i += Time.deltaTime * rate;
         transform.localPosition = Vector3.Lerp(startPos, endPos, i);
         yield return null;
         
      }
   }

}
