/// <summary>Whether the game has started: input on the planet counts only then.</summary>
public static class GameController
{
	public static bool IsGameStart;
}
