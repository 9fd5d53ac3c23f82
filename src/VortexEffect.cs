/*
 * Passes each rendered frame through ImageEffects.RenderDistortion, using the inherited material
 * and the angle, center and radius set here.
 */
using UnityEngine;

[ExecuteInEditMode, AddComponentMenu("Image Effects/Displacement/Vortex")]
public class VortexEffect : ImageEffectBase
{
    public float angle = 50f;

    public Vector2 center = new Vector2(0.5f, 0.5f);

    /// <summary>
    /// Defaults to (0.4, 0.4), with center (0.5, 0.5).
    /// </summary>
    public Vector2 radius = new Vector2(0.4f, 0.4f);

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion(this.material, source, destination, this.angle, this.center, this.radius);
    }
}
