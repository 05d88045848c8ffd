/*
 * This tracks the power-shot meter as a Scrollbar size and toggles the weapon buttons. Once the
 * meter passes 0.9, only the power-shot button shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public Scrollbar powerShotScrollbar;
    public GameObject powerShotButton;
    public GameObject fireBazookaButton;
    public GameObject fireBallButton;
    public GameObject fireMagnumButton;

    void Start()
    {
        // Instance is set in Start, not Awake, so scripts that read it earlier find null.
        Instance = this;
    }

    public void PowerShot(float powerShotValue,bool shouldZero) {
        if (shouldZero)
        {
            powerShotScrollbar.size = 0;
        }
        else
        {
            // Scrollbar.size clamps to 0 to 1. A size of 0.85 plus 0.1 becomes 0.95 and crosses
            // the threshold, and larger sums stop at 1.
            powerShotScrollbar.size = powerShotScrollbar.size + powerShotValue;

        }
        if (powerShotScrollbar.size > 0.9f)
        {
            activeButton(false, false, false, true);
        }
    }

    /// <summary>
    /// The arguments go in the order bazooka, fireball, magnum, power shot, unlike the order of the
    /// SetActive calls below.
    /// </summary>
    public void activeButton(bool _activeBazooka,bool _activeFireBall,bool _activeMagnum,bool _powerShot) {
        powerShotButton.SetActive(_powerShot);
        fireBazookaButton.SetActive(_activeBazooka);
        fireBallButton.SetActive(_activeFireBall);
        fireMagnumButton.SetActive(_activeMagnum);
    }

}
