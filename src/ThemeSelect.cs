/*
 * Theme menu: shows saved cash on enable, and each theme button records the chosen scene name and
 * theme number in StaticVariables before opening the next screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeSelect : MonoBehaviour
{

    public Text TotalCash;

    public GameObject LevelSelectionObj;
    
	void OnEnable ()
    {
        // GetInt returns 0 when the key has never been saved.
        TotalCash.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
	}

  
	void Start ()
    {	
	}

    public void OnSurfaceClick()
    {
        StaticVariables._goToMenu = "LevelSelection";
        StaticVariables.SelectedTheme = 1;
        MenuManager._menuMgr.SharkSelection();
        MenuManager._menuMgr.SharkCheck();
        LevelSelectionObj.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void UnderWaterClick()
    {
        StaticVariables._goToMenu = "UnderWaterScene";
        StaticVariables.SelectedTheme = 2;
        MenuManager._menuMgr.SharkSelection();
        MenuManager._menuMgr.SharkCheck();
        // Unlike the surface theme, the underwater theme skips level selection and opens the shark
        // selection UI directly.
        MenuManager._menuMgr.sharkselectionScript.SetActive(true);
        MenuManager._menuMgr.SharksUi.SetActive(true);
        MenuManager._menuMgr.SharksParent.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void OnBack()
    {
        MenuManager._menuMgr.ThemeSelectionObj.SetActive(false);
        MenuManager._menuMgr.MenuButtons.SetActive(true);
    }   
}
