/*
 * This switches a button label's Text colour and Outline colour between ColorPicker's normal and
 * pressed sets. buttonText must carry both components, and ColorPicker.Instance must already be
 * set.
 */
using UnityEngine;

public class FntClrChange : MonoBehaviour
{
    public GameObject buttonText;

    public void MouseReleaseOnButton()
    {
        buttonText.GetComponent<UnityEngine.UI.Text>().color = ColorPicker.Instance.font_NormalColor;
        buttonText.GetComponent<UnityEngine.UI.Outline>().effectColor = ColorPicker.Instance.fontStroke_NormalColor;
    }

    public void MousePressOnButton()
    {
        buttonText.GetComponent<UnityEngine.UI.Text>().color = ColorPicker.Instance.font_PressedColor;
        buttonText.GetComponent<UnityEngine.UI.Outline>().effectColor = ColorPicker.Instance.fontStroke_PressedColor;
    }
}
