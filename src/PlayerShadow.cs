/*
 * Uses raycasts from this object to adjust lighting and scene colours during a run. A ray to the
 * right dims shadowlight when it hits a Shadows-tagged collider. A forward ray switches between
 * tunnel and city colour modes by marker name. ConvertObastacleIntoCoin casts forward from each
 * rayPoints transform and swaps matching obstacles for big coins.
 */
using UnityEngine;
public class PlayerShadow : MonoBehaviour {
	public Light shadowlight;
	public float length;
	private RaycastHit hit;
	public LayerMask layerMask;
	public LayerMask layerMaskForward;
	
	private bool isPlayerSpeedUpdate;
	private bool isChange;
	private bool isChangeCity;
	private float intencityOfColor=0;
	public Color inTunle;
	public Color inCity;
	
	public GameObject CameraBackGroud;
	public LayerMask convertCoinLayer;
	public Transform[] rayPoints;
	void Update () {
		Ray side = new Ray(transform.position,transform.right);
		
		// A hit tagged Shadows gives intensity 0.3, and no hit gives 0.86. A hit with any other
		// tag leaves the intensity unchanged.
		if(Physics.Raycast(side,out hit,length,layerMask))
		{
			if(hit.collider.tag=="Shadows")
			{
				Debug.Log("hit in city 00-- >>"+hit.collider.name);
				shadowlight.intensity=0.3f;
			}
		}
		else
		{
			shadowlight.intensity=0.86f;
		}
		
		//For the Frame for In - Tunle
		
		Ray forwardRay = new Ray(transform.position,transform.forward);
		if(Physics.Raycast(forwardRay,out hit,60f,layerMaskForward))
		{
			// The chosen mode persists after the marker is passed. DontChangeColor clears both
			// flags, which stops the colour writes below.
			if(hit.collider.name=="ChangeTunleColor" && isChange==false)
			{
				isChangeCity = false;
				isChange = true;
			}
			if(hit.collider.name=="ChangeCityColor" && isChangeCity==false)
			{
				isChange = false;
				isChangeCity = true;
			}
			if(hit.collider.name=="DontChangeColor")
			{
				isChange = false;
				isChangeCity = false;
			}
		}
		if(isChange)
		{
			CameraBackGroud.SetActive(false);
			// Color.Lerp clamps t to 1, so with 10 the fog and background jump straight to the
			// target colour.
			RenderSettings.fogColor = Color.Lerp(Camera.main.backgroundColor, inTunle,10f);
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, inTunle,10f);
		}
		if(isChangeCity)
		{
			CameraBackGroud.SetActive(true);
			RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor,inCity,10f);
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, inCity,10f);
		}
		if(Physics.Raycast(forwardRay,out hit,10f,layerMaskForward))
		{
			if(hit.collider.name=="SwingCollider")
			{
				Debug.Log(hit.collider.name);
			}
			
		}
		
		if(PlayerManager.Instance.isBikemode==true )
		{
			if(isPlayerSpeedUpdate==false )
			{
				isPlayerSpeedUpdate = true;
			}
		}
		
	}
	public void ConvertObastacleIntoCoin()
	{
		foreach(Transform rayPointer in rayPoints)
		{
			Ray rayObj = new Ray(rayPointer.position,rayPointer.forward);
			RaycastHit hitting;
			if(Physics.Raycast(rayObj,out hitting,60f,convertCoinLayer))
			{
				// Dodge checkers and manholes hide their parent object, while a truck clone hides
				// itself. Either way, ten big coins are placed at the hit transform.
				if(hitting.collider.name == "DodgeCheckCollider" || hitting.collider.name == "Man_hole" ||hitting.collider.name == "DodgeCheckColliderRight" ||hitting.collider.name == "DodgeCheckColliderLeft"){
					
					hitting.collider.transform.parent.gameObject.SetActive(false);
					CoinManager.Instance.PlaceCoinInBetween(CoinManager.CoinType.BigCoin,10,hitting.transform);
				}
				if(hitting.collider.name == "Truck(Clone)")
				{
					hitting.collider.gameObject.transform.gameObject.SetActive(false);
					CoinManager.Instance.PlaceCoinInBetween(CoinManager.CoinType.BigCoin,10,hitting.transform);
				}
			}
		}
	}
}
