using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Quit dialog handlers that only log their calls.
/// </summary>
public class QuitUIManager : MonoBehaviour
{

    public void SaveCheckpointButtonClicked()
    {
        Debug.Log("SaveCheckpointButtonClicked() Called");
    }

    public void YesButtonClicked()
    {
        Debug.Log("YesButtonClicked() Called");
    }

    public void CloseButtonClicked()
    {
        Debug.Log("CloseButtonClicked() Called");
    }
}
