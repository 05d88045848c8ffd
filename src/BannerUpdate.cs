/*
 * Holds a banner's ray point, layer mask, renderer and texture; no behaviour.
 */
using UnityEngine;

public class BannerUpdate : MonoBehaviour {

	public Transform bannerRayPoint;
	public LayerMask layerMask;
	public Renderer rend;
	public Texture2D texture;
	private bool isSetBanner;

}
