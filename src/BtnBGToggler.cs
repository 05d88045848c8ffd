/*
 * Clicking this button gives it its pressed sprite and gives the paired button its active sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnBGToggler : MonoBehaviour
{
	public Image thisBtnImage;
	public Image otherBtnImage;
	public Sprite thisBtnPressedImg;
	public Sprite otherBtnActiveImg;

	public void OnClickOnthis()
	{
		thisBtnImage.sprite = thisBtnPressedImg;
		otherBtnImage.sprite = otherBtnActiveImg;
	}
}
