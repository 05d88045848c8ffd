using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Quit dialog handlers: save a checkpoint through the pause screen, quit, or go back to the pause
/// screen.
/// </summary>
public class QuitUIManager : MonoBehaviour
{

    public void SaveCheckpointButtonClicked()
    {
        Debug.Log("SaveCheckpointButtonClicked() Called");
        GameplayUIManager.Instance.pauseUI.SetActive(true);
        GameplayUIManager.Instance.pauseUI.GetComponent<PauseUIManager>().SaveCheckpointButtonClicked();
    }

    public void YesButtonClicked()
    {
        Debug.Log("YesButtonClicked() Called");
        Application.Quit();
    }

    public void CloseButtonClicked()
    {
        Debug.Log("CloseButtonClicked() Called");
        GameplayUIManager.Instance.pauseUI.SetActive(true);
    }
}
