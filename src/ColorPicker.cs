/*
 * This holds the normal and pressed colours for button text and outlines; the first instance to
 * wake keeps the static slot.
 */
using UnityEngine;

public class ColorPicker : MonoBehaviour {

    public Color font_NormalColor;
    public Color font_PressedColor;
    public Color fontStroke_NormalColor;
    public Color fontStroke_PressedColor;
    public static ColorPicker Instance;

    void Awake() {
        if (Instance == null) {
            Instance = this;
        }
    }
}
