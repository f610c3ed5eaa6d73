/// <summary>
/// The game's shared state.
/// </summary>
public static class GameState
{
	public enum InputMode
	{
		Normal,
		NoInput
	}

	public static InputMode inputMode = InputMode.Normal;
}
