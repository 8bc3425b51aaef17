using UnityEngine;

/// <summary>
/// Holds the menu's panels and shows the model of the chosen shark.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager _menuMgr;

    public GameObject MenuButtons;
    public GameObject ThemeSelectionObj;
    public GameObject sharkselectionScript;
    public GameObject SharksUi;
    public GameObject SharksParent;

    void Awake()
    {
        _menuMgr = this;
    }

    public void SharkSelection()
    {
        // The choice starts on the shark picked before, or on shark 1 when none is picked yet.
        if (StaticVariables._sharkSelected == 0)
        {
            StaticVariables._sharkSelected = 1;
        }
    }

    public void SharkCheck()
    {
        // SharksParent holds the models of sharks 1 to 5 in order.
        int _sharkNumber = 1;
        foreach (Transform _shark in SharksParent.transform)
        {
            _shark.gameObject.SetActive(_sharkNumber == StaticVariables._sharkSelected);
            _sharkNumber++;
        }
    }
}
