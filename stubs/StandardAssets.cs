// Stand-ins for the engine's Standard Assets scripts that the game uses: SmoothFollow (a camera
// that follows a target), Joystick (an on-screen stick), MotionBlur, ImageEffectBase and
// ImageEffects.RenderDistortion (image effects that pass the frame through a material).
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10;
	public float height = 5;

	public void SetTarget(Transform t) => target = t;

	void LateUpdate()
	{
		if (!target)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}

// The stick's position runs from -1 to 1 on each axis, from a touch or the held mouse on its
// touchZone (screen pixels from the bottom left), and is 0 when nothing holds it.
public class Joystick : MonoBehaviour
{
	public Rect touchZone;
	public Vector2 position;

	public void ResetJoystick() => position = new Vector2(0, 0);

	void Update()
	{
		Vector2? held = null;
		for (int i = 0; i < Input.touchCount; i++)
			if (Input.GetTouch(i).phase != TouchPhase.Ended && touchZone.Contains(Input.GetTouch(i).position))
				held = Input.GetTouch(i).position;
		if (held == null && Input.GetMouseButton(0) && touchZone.Contains(Input.mousePosition))
			held = Input.mousePosition;
		if (held is Vector2 p)
			position = new Vector2(Mathf.Clamp((p.x - touchZone.x) / touchZone.width * 2 - 1, -1, 1),
			                       Mathf.Clamp((p.y - touchZone.y) / touchZone.height * 2 - 1, -1, 1));
		else
			ResetJoystick();
	}
}

public class ImageEffectBase : MonoBehaviour
{
	Material effectMaterial;
	protected Material material => effectMaterial ??= new Material { name = GetType().Name };
}

public class MotionBlur : ImageEffectBase
{
	public float blurAmount = 0.8f;
}

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetFloat("_CenterX", center.x);
		material.SetFloat("_CenterY", center.y);
		material.SetFloat("_RadiusX", radius.x);
		material.SetFloat("_RadiusY", radius.y);
		Graphics.Blit(source, destination, material);
	}
}
