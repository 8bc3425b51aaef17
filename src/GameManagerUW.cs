/*
 * Runs an underwater round in which a GUITexture health bar drains over time, eaten fish refill it
 * and mines cut it, and an empty bar offers one revive before the fail screen. Start enables the
 * shark chosen in StaticVariables._sharkSelected, records the full bar height as the cap and sets
 * the drain rate. Update drains the bar, speeds up the drain over time, and shows the cash tier
 * for the current score. On the first empty bar AskLifeWithVideo opens a popup;
 * VideoSuccesGiveLife adds 100 and resumes, while Call_LFRejectedVideo leads to GameFailUnderWater
 * after 2 s. A second empty bar goes straight to GameFailUnderWater, which adds the tier's cash to
 * the saved total and shows the result page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerUW : MonoBehaviour 
{
    /// <summary>
    /// Set in OnEnable only when empty and cleared in OnDisable; callers such as EatFishEffect
    /// reach FishEaten through it.
    /// </summary>
    public static GameManagerUW _gameMgrUW;

    //Score Count
    public GUIText _scoreCount;
    public GUIText _inCashDisplay;
    public GUIText _cashDisplay;
    public GUIText _HighestScore;
    public GUIText _presentScore;

    //HealthBar
    public GUITexture _healthBar;
    /// <summary>
    /// Drain rate: each second the bar loses 0.25 times this many pixels.
    /// </summary>
    public float _hungerSpeed;
    /// <summary>
    /// Full bar height, read once in Start; FishEaten never fills past it.
    /// </summary>
    public float _healthBarValue;

    private bool _sharkStarved;
    
    //menu AnimationObjects
    public GameObject _bubbleMenu;
    public GameObject _ray;

    //togglePages
    public GameObject _sharkBody;
    public GameObject _starvedPage;
    public GameObject _pausePage;
    public GameObject _playArea;
    public GameObject _sharkPlayer;

    
    //Assign shark Materials
    public Texture[] _sharkTextures;

    //StarvationState
    private int _checkCounter;
    private int _hungerCounter;
	public AudioSource _winMusic;
	public AudioSource _eatingSound;
    public AudioSource _BombSound;

	//Joystick
	public GUITexture _joystick;
    
    public GameObject[] SharksUW;
    
    public GameObject unlockall;
    public Text CashText;
    public Text HighScoreTxt;
    public Text PresentScore;

    /// <summary>
    /// While true, Update returns at once, which freezes both the drain and the tier display.
    /// </summary>
    private bool isShowingRevive;

    public GameObject Btn_Video;
    private float GUIPageWidth = 1280;
    private float GUIPageHeight = 800;

    void OnEnable()
    {
        // Check if we're the first instance
        if (_gameMgrUW == null)
        {
            _gameMgrUW = this;
        }
    }

    void OnDisable()
    {
        // Check if the gameMgr is enabled
        if (_gameMgrUW != null)
        {
            _gameMgrUW = null;
        }
    }

    void Awake()
    {

    }

    // Use this for initialization
    void Start () 
    {
        unlockall.SetActive(false);
		// The joystick is scaled against a 1280 by 800 reference page.
		GuiTextureSizer(_joystick);
        _cashDisplay.text = " ";
        //Health bar Max, value is pixel size of the starvation bar
        _checkCounter = -1;
        _hungerCounter = 0;

        // A value from 1 to 5 enables SharksUW[value - 1]. Values 4 and 5 also put
        // _sharkTextures[3] or [4] on _sharkBody. Any other value enables no shark.
        if (StaticVariables._sharkSelected == 1)
        {
            SharksUW[0].SetActive(true);
        }
        else if (StaticVariables._sharkSelected == 2)
        {
            SharksUW[1].SetActive(true);
        }
        else if (StaticVariables._sharkSelected == 3)
        {
            print("Entered 3rd Texture");
            SharksUW[2].SetActive(true);
        }
        else if (StaticVariables._sharkSelected == 4)
        {
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[3];
            SharksUW[3].SetActive(true);
        }
        else if (StaticVariables._sharkSelected == 5)
        {
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[4];
            SharksUW[4].SetActive(true);
        }
        
        _healthBarValue = _healthBar.pixelInset.height;
        // For example, a bar 200 pixels tall gives a speed of 20, so it drains 5 pixels per second
        // and empties in 40 s unless food or a speed step changes that.
        _hungerSpeed = (_healthBarValue / 100) * 10;
        // A false value here means the first starvation of the round offers a revive.
        calledDead = false;
        StaticVariables._sharkDead = false;
        _sharkStarved = false;
        StaticVariables._levelScore = 0;
        
		_starvedPage.SetActive(false);
        _pausePage.SetActive(false);

        // Reports the game page to PluginManager and requests an interstitial through it.
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Game_Page);
        PluginManager.Instance.RequestInterstitial(0);
        print("calling add in INGAME");
    }
	
	// Update is called once per frame
	void Update () 
	{
        if (isShowingRevive)
        {
            return;
        }
        // Speed rises by 2 once every 300 s after load; _hungerCounter counts the steps taken.
        if ((int)(Time.timeSinceLevelLoad / 300) > _hungerCounter)
        {
            _hungerCounter++;
            _hungerSpeed += 2f;
        }

		_scoreCount.text = StaticVariables._levelScore.ToString();

        // This tier table must match the one in GameFailUnderWater; for example, a score of 1200
        // shows 500 here and pays 500 there.
        if (StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000)
            _inCashDisplay.text = "250";
        else if (StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500)
            _inCashDisplay.text = "500";
        else if (StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000)
            _inCashDisplay.text = "750";
        else if (StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000)
            _inCashDisplay.text = "1000";
        else if (StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000)
            _inCashDisplay.text = "2000";
        else if (StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 5000)
            _inCashDisplay.text = "2500";
        else if (StaticVariables._levelScore >= 5000)
            _inCashDisplay.text = "4000";
        else if (StaticVariables._levelScore < 500)
            _inCashDisplay.text = "0";
        
        //hungerspeed -> incremintal change of speed as game goes on
        if (_healthBar.pixelInset.height > 0.0f)
        {
            // Multiplying by Time.deltaTime makes the drain depend on elapsed time, not frame
            // rate.
            _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x,
                                              _healthBar.pixelInset.y,
                                              _healthBar.pixelInset.width,
                                              _healthBar.pixelInset.height - 0.25f * Time.deltaTime * _hungerSpeed);
        }
        else if(isShowingRevive == false)
        {
            isShowingRevive = true;
            if (calledDead == false)
            {
                calledDead = true;
                AskLifeWithVideo();
            }
            else
            {
                
                GameFailUnderWater();
            }
        }
	}

    public void AskLifeWithVideo()
    {
        PopUpScript.myScript.PopUpTime_In();
    }
    /// <summary>
    /// Marks the shark dead and waits 2 s before the fail screen; isShowingRevive stays true, so
    /// Update cannot start the fail a second time.
    /// </summary>
    public void Call_LFRejectedVideo()
    {
        PopUpScript.myScript.PopUp_Out();
        StaticVariables._sharkDead = true;
        Invoke("GameFailUnderWater", 2f);
    }
    /// <summary>
    /// Clears isShowingRevive so Update drains again. It adds 100 to the current height, which is
    /// zero or below: for example, -3 becomes 97. Unlike FishEaten, the result is not clamped to
    /// _healthBarValue.
    /// </summary>
    public void VideoSuccesGiveLife()
    {
        isShowingRevive = false;
        _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x,
                                          _healthBar.pixelInset.y,
                                          _healthBar.pixelInset.width,
                                          _healthBar.pixelInset.height + 100.0f);

        PopUpScript.myScript.PopUp_Out();
        
    }
    

    /// <summary>
    /// The sound restarts only when it has stopped. Health is added only below the cap and then
    /// clamped: with a cap of 200, a height of 190 plus 30 gives 220, which is cut to 200. At or
    /// above the cap nothing changes.
    /// </summary>
    public void FishEaten(float _gainHealth)
    {
        if (!_eatingSound.isPlaying)_eatingSound.Play();
        if (_healthBar.pixelInset.height < _healthBarValue)
        {
            _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x,
                                              _healthBar.pixelInset.y,
                                              _healthBar.pixelInset.width,
                                              _healthBar.pixelInset.height + _gainHealth);

            if (_healthBar.pixelInset.height > _healthBarValue)
            {
                _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x,
                                                  _healthBar.pixelInset.y,
                                                  _healthBar.pixelInset.width,
                                                  _healthBarValue);
            }
        }
    }

    /// <summary>
    /// Shakes the camera, pushes the shark back and subtracts the damage with no floor, so a
    /// negative height is handled by Update on the next frame.
    /// </summary>
    public void WaterMineDamage(float _minusHealth)
    {
        _BombSound.Play();
        iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("x", 1, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutElastic));
        iTween.ShakeRotation(Camera.main.gameObject, iTween.Hash("z", 1, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutElastic));

        _sharkPlayer.GetComponent<SharkController>().PushEffect();

        _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x,
                                         _healthBar.pixelInset.y,
                                         _healthBar.pixelInset.width, 
                                         _healthBar.pixelInset.height - _minusHealth);
    }

    /// <summary>
    /// Only a visible fish scores. Hiding its mesh makes sure it scores once, and the hidden mesh
    /// is what EatFishEffect skips and what FishGroupMovement counts as eaten.
    /// </summary>
    public void ScoreCount(int _score, GameObject fishAte)
    {
        if (fishAte.GetComponent<SkinnedMeshRenderer>().enabled == true)
        {
            fishAte.GetComponent<SkinnedMeshRenderer>().enabled = false;
            StaticVariables._levelScore += _score;
        }
        print("score: " + StaticVariables._levelScore);
    }
    private bool calledDead;
    /// <summary>
    /// Pays out the same tiers as Update by adding to the PlayerPrefs cash under
    /// SharkGameEnum._inGameCash; a score below 500 pays nothing. It then hides the play area,
    /// shows the result page, animates the menu and schedules LevelFailed.
    /// </summary>
    public void GameFailUnderWater()
    {
        // The video button scales in after 1.2 s, the same delay as LevelFailed.
        iTween.ScaleTo(Btn_Video, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 1.2f, "easetype", iTween.EaseType.linear));
		if(!_winMusic.isPlaying) _winMusic.Play();

            if (StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000)
            {
                _cashDisplay.text = "250";
                CashText.text = "250";
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 250);
            }
            else if (StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500)
            {
                _cashDisplay.text = "500";
                CashText.text = "500";
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 500);
            }
            else if (StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000)
            {
                _cashDisplay.text = "750";
                CashText.text = "750";
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 750);
            }
            else if (StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000)
            {
                _cashDisplay.text = "1000";
                CashText.text = "1000";
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1000);
            }
            else if (StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000)
            {
                _cashDisplay.text = "2000";
                CashText.text = "2000";
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2000);
            }
            else if (StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 5000)
            {
                _cashDisplay.text = "2500";
                CashText.text = "2500";
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2500);
            }
            else if (StaticVariables._levelScore >= 5000)
            {
                _cashDisplay.text = "4000";
                CashText.text = "4000";
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 4000);
            }
            else if (StaticVariables._levelScore < 500)
            {
                _cashDisplay.text = "0";
                CashText.text = "0";
            }
        _playArea.SetActive(false);
        _starvedPage.SetActive(true);
        _sharkStarved = true;
		iTween.ScaleTo(_bubbleMenu, iTween.Hash("x", 0.8, "y", 0.8, "time", 1, "delay", 0.2, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(_ray, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.easeInOutSine));
        _HighestScore.text = StaticVariables._levelScore.ToString();
        _presentScore.text = StaticVariables._levelScore.ToString();
        HighScoreTxt.text = StaticVariables._levelScore.ToString();
        PresentScore.text = StaticVariables._levelScore.ToString();
        // LevelFailed shows the unlock-all object and reports the failed level number to
        // PluginManager.
        Invoke("LevelFailed", 1.2f);
    }

    void LevelFailed()
    {
        unlockall.SetActive(true);
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Level_Failed, StaticVariables._levelSelected);
    }

    public void PausePage()
    {
        _playArea.SetActive(false);
        _pausePage.SetActive(true);
        // The tween ignores Time.timeScale, so it still plays when time is stopped.
        iTween.ScaleTo(_bubbleMenu, iTween.Hash("x", 0.8, "y", 0.8, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "ignoretimescale", true));
    }

    public void BackToGame()
    {
        _playArea.SetActive(true);
        _pausePage.SetActive(false);
        // A time of 0 snaps the bubble menu to zero scale at once.
        iTween.ScaleTo(_bubbleMenu, iTween.Hash("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "ignoretimescale", true));
    }
    /// <summary>
    /// Scales the texture's own size by the screen-to-reference ratio. For example, a texture 200
    /// pixels wide on a 1920-wide screen gets 1920 × 200 / 1280 = 300 pixels.
    /// </summary>
    void GuiTextureSizer(GUITexture guiTexture)
    {
        guiTexture.pixelInset = new Rect(0f, 0f, Screen.width * (guiTexture.texture.width / GUIPageWidth), Screen.height * (guiTexture.texture.height / GUIPageHeight));
    }
    
}
