/// <summary>
/// A process-wide sign-in flag. A successful sign-in sets it, and no scene load resets it.
/// </summary>
public class GameVars
{
	public static bool isLoggedIn;
}
