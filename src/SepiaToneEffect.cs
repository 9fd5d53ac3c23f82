/*
 * Copies each rendered frame to the destination through the inherited material, applying its
 * shader in one full-screen pass.
 */
using UnityEngine;

[ExecuteInEditMode, AddComponentMenu("Image Effects/Color Adjustments/Sepia Tone")]
public class SepiaToneEffect : ImageEffectBase
{
    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination, this.material);
    }
}
