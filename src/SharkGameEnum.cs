/// <summary>
/// PlayerPrefs key names.
/// </summary>
public class SharkGameEnum
{
    public static string _inGameCash = "_inGameCash";
    public static string _islandUnlocked = "_islandUnlocked";
}
