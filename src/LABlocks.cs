/*
 * On enable, a block is filled only when the saved TutorialStatus is 0. It first moves powerUps to
 * PowerSpawnPoint. Then, half a second apart, it moves one of ObstacleManager's placers to each
 * obstacle spawn point and turns it on, rotated like the block. For levels 2 and 3, the block's
 * object name picks a range of placer indices. For other levels the draw spans the list, and a
 * spot is skipped when a curve turn is pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LABlocks : MonoBehaviour
{
    public Transform[] ObstacleSpawnPoints;
    public Transform NPCspawnpPoints;
    public Transform PowerSpawnPoint;
    public GameObject powerUps;
    public Transform thiefPoint;
    public GameObject bridge_AZ;
	public GameObject basement;
    string pathName;
    int lowerLimit;
    int upperLimit;
    public int level;
    int tutorialStatus = 1;
    void OnEnable()
    {
        // The status is stored as a string and parsed here, so a non-numeric value throws and the
        // block stays empty.
        tutorialStatus = int.Parse((string)Singleton.Instance.playerDetailsDict["TutorialStatus"]);
        if (tutorialStatus == 0)
        {
            powerUps.transform.position = new Vector3(PowerSpawnPoint.position.x, PowerSpawnPoint.position.y, PowerSpawnPoint.position.z);
            powerUps.transform.rotation = PowerSpawnPoint.rotation;
            powerUps.SetActive(true);
            // GC and AZ place from the placer range of this block's piece.
            pathName = gameObject.name;
            if (level == 2)
                selectPlacerForCanyn();
            else if (level == 3)
                selectPlacerForAmazon();
            StartCoroutine(level == 2 || level == 3 ? "EnableObstaclesOnCanyn" : "EnableObstacles");
        }
    }

    IEnumerator EnableObstacles()
    {
        for (int i = 0; i < ObstacleSpawnPoints.Length; i++)
        {
            yield return new WaitForSeconds(0.5f);
            // BlockManager sets isCurveTurn when it places the curve path. Here one spot consumes
            // the flag: the flag is cleared and that spot gets no placer.
            if (PlayerManager.Instance.isCurveTurn)
            {
                PlayerManager.Instance.isCurveTurn = false;
            }
            else
            {
                Transform spawnPoint = ObstacleSpawnPoints[i];
                int randomPlacer = Random.Range(0, ObstacleManager.Instance.obstaclePlacerArray.Count - 1);
                // Placers are shared objects, so drawing one already in use moves it here rather
                // than making a copy.
                GameObject obstaclePlacer = ObstacleManager.Instance.obstaclePlacerArray[randomPlacer];
                obstaclePlacer.transform.position = spawnPoint.position;
                obstaclePlacer.transform.rotation = transform.rotation;
                obstaclePlacer.SetActive(true);
            }
        }
    }

    IEnumerator EnableObstaclesOnCanyn()
    {
        for (int i = 0; i < ObstacleSpawnPoints.Length; i++)
        {
            // When bridge_AZ is assigned, spot 1 is skipped without the half-second wait.
            if (i == 1 && bridge_AZ != null)
                continue;
            yield return new WaitForSeconds(0.5f);
            Transform spawnPoint = ObstacleSpawnPoints[i];
            // The upper bound is excluded. Limits 0 and 3 give placer 0, 1 or 2; limits 3 and 6
            // give 3, 4 or 5. The placer list must have at least upperLimit entries.
            int randomPlacer = Random.Range(lowerLimit, upperLimit);
            GameObject obstaclePlacer = ObstacleManager.Instance.obstaclePlacerArray[randomPlacer];
            obstaclePlacer.transform.position = spawnPoint.position;
            obstaclePlacer.transform.rotation = transform.rotation;
            obstaclePlacer.SetActive(true);
        }
    }
    void selectPlacerForCanyn()
    {
        // Canal and bridge pieces draw placers 3 to 5, and every other name draws 0 to 2.
        if (pathName == "MainPiece")
        {
            lowerLimit = 0;
            upperLimit = 3;
        }
        else if (pathName == "CanalBridgePiece" || pathName == "BridgeCanalPiece")
        {
            lowerLimit = 3;
            upperLimit = 6;
        }
        else
        {
            lowerLimit = 0;
            upperLimit = 3;
        }
    }

    void selectPlacerForAmazon()
    {
        // Amazon_A_Mdl draws placers 2 to 5, and every other name draws 0 or 1.
        if (pathName == "Amazon_B_Mdl")
        {
            lowerLimit = 0;
            upperLimit = 2;
        }else if (pathName == "Amazon_A_Mdl")
        {
            lowerLimit = 2;
            upperLimit = 6;
        }
        else
        {
            lowerLimit = 0;
            upperLimit = 2;
        }
    }
}
