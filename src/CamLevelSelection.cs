/*
 * Shows a level-select map that turns this object between five island views and starts a level
 * when its island is clicked and unlocked. Start resets the time scale, sets view 1, shows the UI,
 * counts visits in StaticVariables.sv_showLevel, and on every third visit, while not all levels
 * are unlocked, opens the unlock popup after 2 s. Update refreshes the cash text, steps
 * _cameraNumber with the arrow textures, and raycasts clicks onto islands by object name. Unlock
 * progress is the PlayerPrefs int under SharkGameEnum._islandUnlocked, and island n is playable
 * once that value is at least n. While StaticVariables.popUpEnabled is set, island clicks are
 * ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CamLevelSelection : MonoBehaviour 
{

    /// <summary>
    /// Set in Start to the instance that started, so other scripts can reach this screen.
    /// </summary>
    public static CamLevelSelection _camLSscript;

    //NumberHolders
    public Transform _camLvl1;
    public Transform _camLvl2;
    public Transform _camLvl3;
    public Transform _camLvl4;
    public Transform _camLvl5;

    //Lock checks for the respective levels
    public int _cameraNumber;
    public UIparent _levelSelectUI;
    /// <summary>
    /// Lock icon that LockCheck shows over an island the player cannot play yet.
    /// </summary>
    public GUITexture _lock;
    public GUITexture btn_nextLvl;
    public GUITexture btn_prevLvl;
    /// <summary>
    /// Unlock popup, opened by LevelShowUnlock and closed by RemoveUnlockLevel.
    /// </summary>
    public GameObject mg_levelPop;
    public HideWhenUnlocked mscript_Levels;

    public UnityEngine.UI.Text _cashText;

    void Start()
    {
        // Asks mscript_Levels to refresh its unlock display before the screen is set up.
        CheckLevels();
        mg_levelPop.SetActive(false);
        // Invoke delays and iTween rotations run on scaled time, so the scale is put back to 1 in
        // case it was left at 0.
        Time.timeScale = 1;
        _cameraNumber = 1;
        _camLSscript = this;

       _levelSelectUI.MoveInGUI ();
	   _lock.enabled = false;

        // This counter is static, so it keeps rising across loads of this scene within one
        // session.
        StaticVariables.sv_showLevel++;

        if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5)
        {
            StaticVariables.sv_allLevelsUnlocked = true;
        }

        // The popup appears when the counter reaches 3, 6, 9 and so on, and never once five or
        // more islands are unlocked.
        if (StaticVariables.sv_showLevel % 3 == 0 && StaticVariables.sv_allLevelsUnlocked == false)
        {
            Invoke("LevelShowUnlock", 2);
        }

    }

    void Update()
    {
        // The saved cash is read every frame, so a change made elsewhere shows up at once.
        _cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();

        // An enabled arrow turns the map one island on or back.
        if (Input.GetMouseButtonUp(0) && btn_nextLvl.enabled && btn_nextLvl.GetScreenRect().Contains(Input.mousePosition))
        {
            _cameraNumber++;
            ChangeLevelView();
        }
        else if (Input.GetMouseButtonUp(0) && btn_prevLvl.enabled && btn_prevLvl.GetScreenRect().Contains(Input.mousePosition))
        {
            _cameraNumber--;
            ChangeLevelView();
        }

        // A ray of up to 500 units is cast from the main camera through the mouse position, and
        // the hit object's name chooses the level.
        RaycastHit hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit, 500))
        {
            // An open popup blocks every island, including the first one.
            if (!StaticVariables.popUpEnabled)
            {
                // Level_1 has no unlock check, so it can always be played.
                if (hit.transform.name == "Level_1")
                {
                    StaticVariables._levelSelected = 1;
                    // The scene name is stored in StaticVariables._loadScene, and LoadingScene is
                    // loaded in between.
                    StaticVariables._loadScene = "Level1";
                    Application.LoadLevel("LoadingScene");
                    print("Level" + StaticVariables._levelSelected);
                }
                else if (hit.transform.name == "Level_2")
                {
                    // For example, with _islandUnlocked at 2, clicks on Level_1 and Level_2 load
                    // them, while clicks on Level_3 to Level_5 do nothing.
                    if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 2 )
                    {
                        StaticVariables._levelSelected = 2;
                        StaticVariables._loadScene = "Level2";
                        Application.LoadLevel("LoadingScene");
                        print("Level" + StaticVariables._levelSelected);
                    }
                }
                else if (hit.transform.name == "Level_3")
                {
                    if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 3)
                    {
                        StaticVariables._levelSelected = 3;
                        StaticVariables._loadScene = "Level3";
                        Application.LoadLevel("LoadingScene");
                        print("Level" + StaticVariables._levelSelected);
                    }
                }
                else if (hit.transform.name == "Level_4")
                {
                    if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 4)
                    {
                        StaticVariables._levelSelected = 4;
                        StaticVariables._loadScene = "Level4";
                        Application.LoadLevel("LoadingScene");
                        print("Level" + StaticVariables._levelSelected);
                    }
                }
                else if (hit.transform.name == "Level_5")
                {
                    if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5)
                    {
                        StaticVariables._levelSelected = 5;
                        StaticVariables._loadScene = "Level5";
                        Application.LoadLevel("LoadingScene");
                        print("Level" + StaticVariables._levelSelected);
                    }
                }
            }
        }
            
    }

    /// <summary>
    /// Re-enables both arrows and then disables the one at an end. It rotates this object about y
    /// to the chosen island over 1 s. For views 2 to 5 it schedules LockCheck for when the turn
    /// ends. View 1 hides the lock at once because level 1 never locks. A value outside 1 to 5
    /// matches no branch, so both arrows stay on and nothing turns.
    /// </summary>
    public void ChangeLevelView()
    {
        btn_nextLvl.enabled = true;
        btn_prevLvl.enabled = true;

        if (_cameraNumber == 1)
        {
            btn_prevLvl.enabled = false;
            // Each view has its own fixed y angle: 0, 73, 145, 217.5 and 289.5.
            iTween.RotateTo(gameObject, iTween.Hash("y", 0, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
            _lock.enabled = false;
        }
        else if (_cameraNumber == 2) 
		{
			iTween.RotateTo (gameObject, iTween.Hash ("y", 73, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			// Waits the same 1 s as the tween, so the lock appears only after the turn.
			Invoke("LockCheck", 1);
		} 
		else if (_cameraNumber == 3) 
		{
			iTween.RotateTo (gameObject, iTween.Hash ("y", 145, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke("LockCheck", 1);
		} 
		else if (_cameraNumber == 4) 
		{
			iTween.RotateTo (gameObject, iTween.Hash ("y", 217.5, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke("LockCheck", 1);
		} 
		else if (_cameraNumber == 5) 
		{
            btn_nextLvl.enabled = false;

            iTween.RotateTo (gameObject, iTween.Hash ("y", 289.5, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke("LockCheck", 1);
		}
	}

	/// <summary>
	/// Reads _cameraNumber when it runs, not when it was scheduled, so quick arrow clicks are
	/// judged by the last view. It shows the lock when the unlock count is below the view number
	/// and does nothing for view 1.
	/// </summary>
	private void LockCheck()
	{
		if (_cameraNumber == 2) 
		{
            if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 2)
            {
                _lock.enabled = false;
            }
            else
            {
                _lock.enabled = true;
            }
		}

		if (_cameraNumber == 3) 
		{
            if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 3)
            {
                _lock.enabled = false;
            }
            else
            {
                _lock.enabled = true;
            }
		}

		if (_cameraNumber == 4) 
		{
            if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 4)
            {
                _lock.enabled = false;
            }
            else
            {
                _lock.enabled = true;
            }
		}

		if (_cameraNumber == 5) 
		{
            if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5)
            {
                _lock.enabled = false;
            }
            else
            {
                _lock.enabled = true;
            }
		}
	}

    /// <summary>
    /// Setting popUpEnabled stops Update from loading levels until RemoveUnlockLevel clears it.
    /// </summary>
    public void LevelShowUnlock()
    {
        mg_levelPop.SetActive(true);
        StaticVariables.popUpEnabled = true;
    }

    public void RemoveUnlockLevel()
    {
        mg_levelPop.SetActive(false);
        StaticVariables.popUpEnabled = false;
    }

    public void CheckLevels()
    {
        mscript_Levels.UnlockCheck();
    }
}
