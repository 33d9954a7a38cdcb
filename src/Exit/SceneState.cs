namespace Exit
{
	/// <summary>
	/// ACTIVE (0) lets button clicks through; TRANSIT (1) holds them while a press or fade runs.
	/// </summary>
	public enum SceneState : byte
	{
		ACTIVE, TRANSIT
	}
}
