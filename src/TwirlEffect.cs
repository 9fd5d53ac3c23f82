/*
 * Passes each rendered frame through ImageEffects.RenderDistortion, using the inherited material
 * and the angle, center and radius set here.
 */
using UnityEngine;

[ExecuteInEditMode, AddComponentMenu("Image Effects/Displacement/Twirl")]
public class TwirlEffect : ImageEffectBase
{
    public float angle = 50f;

    /// <summary>
    /// Defaults to (0.5, 0.5), with radius (0.3, 0.3).
    /// </summary>
    public Vector2 center = new Vector2(0.5f, 0.5f);

    public Vector2 radius = new Vector2(0.3f, 0.3f);

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion(this.material, source, destination, this.angle, this.center, this.radius);
    }
}
