/*
 * This runs the tournament pop-up. On enable it shows either the start button or the continue,
 * restart and thief-count controls, depending on the static isTournamentStarted flag. It also
 * hides level selection and, after a short wait, fills in the thieves-remaining count from saved
 * data. The button handlers show MainMenuUIManager's loading screen and set its screen codes.
 * Continue also asks the Singleton to restore the game. Restart goes through a confirmation pop-up
 * before saved progress is reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TournamentPopUpUIManager : MonoBehaviour {

    public GameObject closePopUp;
    public GameObject levelSelection;
    Singleton gameManager = Singleton.GetInstance();
    [HideInInspector]
    public int fromContinueTournament;

    [HideInInspector]
    public int fromRestartTournament;
    public Text numOfThifesRemaining;

    public string thiefsCount;

    public GameObject startTournamentButton;

    public GameObject continueButton;

    public GameObject restartTournamentButton;

    public static bool isTournamentStarted = false;

    public GameObject thiefsText;
    void OnEnable()
    {   
        if(isTournamentStarted){
            continueButton.SetActive(false);
            restartTournamentButton.SetActive(false);
            thiefsText.SetActive(false);
            startTournamentButton.SetActive(true);
        }else{
            continueButton.SetActive(true);
            restartTournamentButton.SetActive(true);
            thiefsText.SetActive(true);
            startTournamentButton.SetActive(false);
        }
        levelSelection.SetActive(false);
        StartCoroutine("getData");
        
    }
    IEnumerator getData(){

        yield return new WaitForSeconds(0.01f);
            if(PlayerPrefs.HasKey(DatabaseManager.Instance.savedDetailsKey)){
                // The stored count is a string, and one less than it is shown. A stored "5" shows
                // "4/30". The text only changes when PlayerPrefs holds the saved-details key.
                numOfThifesRemaining.text = (int.Parse((string) gameManager.savedGameDetail["ThiefNumberfromPlist"]) - 1)+"/30";
        }
        
    }

    public void StartTournament(){
        MainMenuUIManager.Instance.loadingScreen.SetActive(true);
        // Start and reset both use fromWhichScreen 3, while continue uses 2. All three set
        // testFromWhichScreen 2; level selection sets it to 1.
        MainMenuUIManager.Instance.fromWhichScreen = 3;
        MainMenuUIManager.Instance.testFromWhichScreen = 2;
    }

    public void ContinueTournament(){
        MainMenuUIManager.Instance.loadingScreen.SetActive(true);
        MainMenuUIManager.Instance.fromWhichScreen = 2;
        MainMenuUIManager.Instance.testFromWhichScreen = 2;
        gameManager.shouldRestoreGame = true;
    }

    public void TournamentRestart(){
        // This only opens the confirmation pop-up; TournamentResetButton or
        // TournamentResetCancelButton closes it.
        closePopUp.SetActive(true);

    }


    public void TournamentResetButton(){
        
        // Saved details are reset before the loading screen appears, so the load starts from the
        // defaults.
        DatabaseManager.Instance.ResetSavedGameDetailToDefault();
        closePopUp.SetActive(false);

        //after reset, the tournment will start from level 1 store button
        MainMenuUIManager.Instance.loadingScreen.SetActive(true);
        MainMenuUIManager.Instance.fromWhichScreen = 3;
        MainMenuUIManager.Instance.testFromWhichScreen = 2;
    }

    public void TournamentResetCancelButton(){
        closePopUp.SetActive(false);
    }

    public void LevelSelectionClicked(){
        levelSelection.SetActive(true);
        MainMenuUIManager.Instance.testFromWhichScreen = 1;
    }

    public void CloseButtonClicked(){
        // The coroutine runs on MainMenuUIManager, so it keeps going even if this pop-up is
        // deactivated.
        MainMenuUIManager.Instance.StartCoroutine("AnimateTournamentComponentsDelay");
    }
}
