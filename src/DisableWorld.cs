/*
 * Each frame this casts a ray up to 50 units along the object's up direction. If it hits a
 * collider tagged or named DisableParent, it deactivates that collider's parent.
 */
using UnityEngine;
using System.Collections;

public class DisableWorld : MonoBehaviour {

    public LayerMask layerMask; 

     void Start() {
        StartCoroutine("UpdatePath");
    }
    IEnumerator UpdatePath()
    {
        while (true) {
            yield return 0;                      
            Ray ray = new Ray(transform.position,transform.up);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 50, layerMask)) {
                if (hit.collider.tag.Equals ("DisableParent")||(hit.collider.name.Equals("DisableParent")))
                {                  
                    // The hit collider must have a parent. Once the parent is deactivated, its
                    // collider is hidden too and can't be hit again.
                    hit.collider.transform.parent.gameObject.SetActive(false);                    
                }
            }
        }
    }
}
