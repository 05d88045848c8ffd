/*
 * Spawns a coin at swpnPoint and, every frame, watches for the player ahead and for a magnet pull.
 * A forward raycast that hits the player or collector starts a short delayed pickup that plays a
 * sound, hides the coin and credits caps. After OnTriggerEnter meets the magnet collector, the
 * coin also flies toward it. OnDisable clears the magnet state so a reused coin starts unpulled.
 */
using UnityEngine;
using System.Collections;

public class CoinContoller : MonoBehaviour {

   public int coinValue;

   bool isMagent = false;

   Transform target;

   Vector3 toTarget;

   private Vector3 direction;

   public GameObject childGameObject;

   public GameObject capsCollide;

   public Transform swpnPoint;

   private Ray ray;
   private RaycastHit hit;

   public LayerMask layerMask;
   private float distanceHide = 2f;

   void OnEnable()
   {
      transform.position = swpnPoint.position;


      StartCoroutine(MoveCoinTowards());
     
   }
    
    IEnumerator DisableCoin()
    {
        yield return new WaitForSeconds(5.0f);
        isMagent = false;
        gameObject.SetActive(false);
    }

    IEnumerator MoveCoinTowards()
    {
        while (true)
        {

            Vector3 fwd = transform.TransformDirection(Vector3.forward) * 13f;

            // Only colliders on layerMask within 13 units count; the length of fwd itself does not
            // limit the ray.
            if (Physics.Raycast(transform.position, fwd, out hit, 13f, layerMask))
            {
                if (hit.collider.name.Equals("CoinCollecter") || hit.collider.name.Equals("RonnieRun") || hit.collider.tag=="Player")
                {
                      capsCollide.SetActive(true);
                     StartCoroutine("CloseCapsCollide");
                }
            }
           
           
            if(target!=null && isMagent)
            {
           

            toTarget = target.transform.position - transform.position;
            if (isMagent) 
            {
                direction = target.transform.position - transform.position;
                direction.Normalize();
                // Moves 60 units per second toward the magnet regardless of frame rate.
                transform.position += direction * Time.deltaTime * 60f;
            }

            if (isMagent == true &&  toTarget.magnitude < distanceHide)
            {
                SoundManeger.Instance.playerSoundManager.PlaySound("coinCollectionSound");
            }

         }
         yield return 0;
        }
       
    }

    IEnumerator CloseCapsCollide()
    {
        yield return new WaitForSeconds(0.1f);
        SoundManeger.Instance.playerSoundManager.PlaySound("coinCollectionSound");
        capsCollide.SetActive(false);
        // Deactivating stops later coroutine steps, but CoinCollected still runs because no yield
        // follows.
        gameObject.SetActive(false);
        CoinCollected();
    }
    void OnDisable()
     {
         isMagent = false;
         target = null;
     }

    private void CoinCollected()
    {
        // Double credit only when both animation flags are set; any other combination gives 1.
        if (Singleton.Instance.tequilaAnimPlaying && Singleton.Instance.isSpirintShotAnimPlaying)
        {
            PlayerManager.Instance.CapsUpdate(2);
        }
        else
        {
            PlayerManager.Instance.CapsUpdate(1);
        }
    }

   void OnTriggerEnter(Collider hit) 
   {
      
       // Exact name match; any other trigger is ignored.
       if (hit.gameObject.name == "MagnetCollecter")
       {
          target = hit.transform;
          isMagent = true;
       }
   }

  
}
