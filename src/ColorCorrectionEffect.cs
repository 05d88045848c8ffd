/*
 * This image effect passes textureRamp to the inherited material as _RampTex and blits each frame
 * through it, in edit mode too.
 */
using UnityEngine;
[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : ImageEffectBase
{
    public Texture textureRamp;
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {        
        material.SetTexture("_RampTex", textureRamp);
        Graphics.Blit(source, destination, material);
    }
}
