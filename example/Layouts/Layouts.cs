using UnityEngine;

/// <summary>Registers every scene and prefab once; registrations outlive Host.Reset.</summary>
public static class Layouts
{
	static bool registered;

	public static void RegisterAll()
	{
		if (registered) return;
		registered = true;
		// Here rather than in Program so that tests, which register through this too, see the same lines.
		Host.SceneLoaded = Commands.SceneLoaded;
		Scenes.Register();
		SharedRoom.RegisterAll();
		RoomsA.Register();
		RoomsB.Register();
	}
}
