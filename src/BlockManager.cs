/*
 * Each frame this casts a ray 15 units straight down from the object. The first time it hits a
 * collider tagged Player or named GenratePath, it places one of two path pieces at its matching
 * spawn transform. PathPlacement reads PlayerManager's isEnableCurve flag and clears it; when the
 * flag was set it uses piece 0 and raises the curve flags, otherwise it uses piece 1.
 * activateSpawn latches after that placement, so each enable moves a piece only once.
 */
using System.Collections;
using UnityEngine;

public class BlockManager : MonoBehaviour {
    public  GameObject [] Paths;
    public  Transform [] spawn;
    private bool activateSpawn;
    int indax;

	RaycastHit hit;
	Ray ray;

    public bool enemy_died;
    /// <summary>
    /// Awake assigns this every time, so the last BlockManager to wake owns the slot.
    /// </summary>
    public static BlockManager Instance;
    public LayerMask layerMask;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        activateSpawn = false;
        StartCoroutine("UpdatePath");
    }

    void OnEnable() {
        activateSpawn = false;
        StartCoroutine("UpdatePath");
    }

    IEnumerator UpdatePath(){
        while (true) {
            yield return 0;
            if (!activateSpawn) {
                ray = new Ray (transform.position, -transform.up);
                if (Physics.Raycast (ray, out hit, 15, layerMask)) {
                    if (hit.collider.tag.Equals ("Player") || (hit.collider.name.Equals ("GenratePath"))) {
                        activateSpawn = true;
                        PathPlacement ();
                    }
                }
            }
        }
    }

    void PathPlacement() {
        if(PlayerManager.Instance.isEnableCurve){
            PlayerManager.Instance.isEnableCurve = false;
            PlayerManager.Instance.isCurveTurn = true;
            PlayerManager.Instance.isBikeToManKeepInTrack = true;
            indax = 0;
            //enable curve path works opposite
            Placement(indax);
        }
        else{
            indax = 1;//path index number
            Placement(indax);
        }
    }

    void Placement(int _indax){
        // Turning the piece off before moving it and back on afterwards makes its own OnDisable
        // and OnEnable run again, so its contents are placed afresh at the new spot.
        Paths[_indax].SetActive(false);
        Paths[_indax].transform.position = spawn[_indax].position;
        Paths[_indax].transform.rotation = spawn[_indax].rotation;
        Paths[_indax].SetActive(true);
    }
}
