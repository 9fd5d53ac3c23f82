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
}
