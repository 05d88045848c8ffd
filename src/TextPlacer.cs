/*
 * This holds a Text target and a string, and gets the Singleton instance in a field initializer.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextPlacer : MonoBehaviour
{
    public Text textholder;

    public string textValue;
    
    Singleton gameManager = Singleton.GetInstance();
    void Start()
    {

    }
}
