using UnityEngine;

// The engine's state is static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the example's scene builders, as the host does.</summary>
static class Play
{
	/// <summary>A fresh install launched once: the save is seeded and the tutorial is up.</summary>
	public static void FirstLaunch()
	{
		Engine.Reset();
		Engine.Builder = Scenes.Build;
		GlobalParameters.CurrentRoom = 1;
		Scene("Load", 10f);
	}

	public static void Scene(string _name, float _seconds)
	{
		Engine.LoadScene(_name);
		Engine.Run(_seconds);
	}

	public static T Get<T>(string _name) { return Engine.Find(_name).GetComponent<T>(); }

	public static Vector3 Position(string _name) { return Engine.Find(_name).transform.position; }
}
