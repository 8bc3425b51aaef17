/// <summary>
/// Values the scripts share across scenes; none is saved.
/// </summary>
public class StaticVariables
{
    public static int sv_showLevel;
    public static bool sv_allLevelsUnlocked;
    public static bool popUpEnabled;
    public static int _levelSelected;
    public static string _loadScene;
    public static string _goToMenu;
    public static int SelectedTheme;
    public static int _sharkSelected;
    public static int _levelScore;
    public static bool _sharkDead;
}
