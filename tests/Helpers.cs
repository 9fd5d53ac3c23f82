using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from a reset engine: an empty scene, no input, no saved prefs, 800x480.
public abstract class EngineTest
{
	protected EngineTest() => Engine.Reset();

	protected static void Frames(int count, float dt = 0.02f)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(dt);
	}

	// A camera at the origin looking along +z; the first one tagged is Camera.main.
	protected static Camera Cam(string name = "Main Camera", string tag = "MainCamera")
	{
		GameObject cam = new GameObject(name) { tag = tag };
		cam.AddComponent<AudioSource>();
		return cam.AddComponent<Camera>();
	}

	protected static void Click(GameObject target, Camera cam) => Engine.Click(cam.WorldToScreenPoint(target.transform.position));

	// Holds or lifts mouse button 0 at a screen point for one frame.
	protected static void Mouse(Vector3 point, bool held)
	{
		Engine.mousePosition = point;
		Engine.mouseHeld = held;
		Engine.Frame();
	}
}
