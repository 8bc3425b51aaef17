/*
 * Plays the underwater round scene through Play's host commands and checks the health bar, score,
 * cash, pages and moving objects. Game is the scene's GameManagerUW, reached through its static
 * _gameMgrUW. Bar reads the health bar's drawn height, not _healthBarValue. Touch and leave stand
 * for contacts between two named objects, hold keeps a screen point pressed for a time, and press
 * calls a method by name. Most expected bar values rest on a drain of 5 per second from 200.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RoundTests
{
    static GameManagerUW Game => GameManagerUW._gameMgrUW;
    static float Bar => Game._healthBar.pixelInset.height;
    static Vector3 Shark => At("_sharkPlayer").position;

    [Fact]
    public void RoundStartsWithTheChosenShark()
    {
        Start();
        StaticVariables._sharkSelected = 4;
        string printed = Run("load UnderWaterScene", "wait 0.1");
        Assert.True(Shown("SharksUW4"));
        Assert.False(Shown("SharksUW1") || Shown("_starvedPage") || Shown("_pausePage") || Shown("unlockall"));
        Assert.Equal("SharkTexture4", Find("_sharkBody").GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal(200, Game._healthBarValue);
        Assert.Contains("Game_Page", printed);
        Assert.Contains("Interstitial", printed);
    }

    [Fact]
    public void HungerDrainsTheBarAndItsSpeedStepsOnceAt300Seconds()
    {
        Start("load UnderWaterScene", "wait 10");
        // 200 falling to 150 in 10 s gives the drain of 5 per second that the other expected bar
        // values rest on.
        Near(150, Bar, 0.5f);
        // Twenty-eight more 10 s waits, each followed by a full feed so the shark lives, bring the
        // round to 290 s.
        for (int i = 1; i < 29; i++)
        {
            Run("wait 10");
            Game.FishEaten(200);
        }
        // At 299 s the speed is still 20, and at 301 s it is 22. Twenty seconds later it has not
        // stepped again.
        Run("wait 9");
        Assert.Equal(20, Game._hungerSpeed);
        Run("wait 2");
        Assert.Equal(22, Game._hungerSpeed);
        Game.FishEaten(200);
        Run("wait 20");
        Assert.Equal(22, Game._hungerSpeed);
    }

    [Fact]
    public void EatingAFishFeedsScoresOnceAndBleeds()
    {
        Start("load UnderWaterScene", "wait 1", "touch EatFishEffect Fish2");
        // The bar is capped at 200. Eating at 1 s, when about 5 had drained, leaves it full.
        Assert.Equal(200, Bar);
        Run("wait 9", "touch EatFishEffect Fish1");
        // Nine seconds at 5 per second bring the bar to 155, so eating Fish1 is expected to add
        // 30.
        Near(185, Bar, 0.5f);
        Assert.False(Find("Fish1").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.Equal(200, StaticVariables._levelScore);
        Assert.True(Shown("_bloodEffect"));
        // Leaving Fish1 and touching it again in the same frame must not score a second time.
        Run("leave EatFishEffect Fish1", "touch EatFishEffect Fish1", "leave EatFishEffect Fish1");
        Assert.Equal(200, StaticVariables._levelScore);
        // The blood from the eat at 10 s is expected to last about 2 s: still shown at 11.9 s and
        // gone by 12.1 s.
        Run("wait 1.9");
        Assert.True(Shown("_bloodEffect"));
        Run("wait 0.2");
        Assert.False(Shown("_bloodEffect"));
    }

    [Fact]
    public void MineHurtsShakesTheCameraAndPushesTheShark()
    {
        Start("load UnderWaterScene", "wait 1", "touch WaterMine _sharkPlayer");
        // One second's drain of 5 and the mine's 50 take the bar from 200 to 145.
        Near(145, Bar, 0.5f);
        Assert.True(Find("_BombSound").GetComponent<AudioSource>().isPlaying);
        float shake = 0;
        for (int i = 0; i < 10; i++)
        {
            Run("wait 0.0166");
            // Keeps the largest sideways camera offset over ten frames of about 1/60 s. Any shake
            // above 0.01 passes.
            shake = Math.Max(shake, Math.Abs(At("CameraShift").position.x));
        }
        Assert.True(shake > 0.01f);
        // Mid push, the shark is part way toward x -2. A second later it has arrived and the
        // camera is back at exactly 0.
        Assert.InRange(Shark.x, -1.99f, -0.1f);
        Run("wait 1");
        Assert.Equal(0, At("CameraShift").position.x);
        Near(-2, Shark.x, 0.001f);
    }

    [Fact]
    public void ReviveIsOfferedOnceAndRefusingFailsTwoSecondsLater()
    {
        // At 5 per second, the full bar of 200 is empty at 40 s, so by 40.1 s the revive popup is
        // up.
        Start("load UnderWaterScene", "wait 40.1");
        Assert.True(Shown("_popUpPanel") && StaticVariables.popUpEnabled);
        float offered = Bar;
        Run("wait 1");
        // While the popup is up, the bar must not drain.
        Assert.Equal(offered, Bar);
        Run("press GameManagerUW VideoSuccesGiveLife", "wait 1");
        Assert.False(Shown("_popUpPanel") || StaticVariables.popUpEnabled);
        // One second after the revive, the bar is expected between 90 and 99. About 20 s later the
        // shark starves with no second offer.
        Assert.InRange(Bar, 90, 99);
        Run("wait 19.5");
        Assert.True(Shown("_starvedPage"));
        Assert.False(Shown("_popUpPanel"));

        // Refusing marks the shark dead at once, but the starved page is expected only between 1.9
        // and 2.1 s later.
        Run("load UnderWaterScene", "wait 40.1", "press GameManagerUW Call_LFRejectedVideo");
        Assert.False(Shown("_popUpPanel"));
        Assert.True(StaticVariables._sharkDead);
        Run("wait 1.9");
        Assert.False(Shown("_starvedPage"));
        Run("wait 0.2");
        Assert.True(Shown("_starvedPage"));
    }

    [Theory]
    [InlineData(1200, "500", 500)]
    [InlineData(400, "0", 0)]
    [InlineData(6000, "4000", 4000)]
    public void FailurePaysTheScoreBandIntoTheStoredCash(int score, string band, int paid)
    {
        // The score is set after the scene starts, and 0.1 s later the display shows its band. In
        // these cases 400 pays 0, 1200 pays 500 and 6000 pays 4000, each added to the stored 100.
        Start("pref _inGameCash 100", "load UnderWaterScene", "wait 0.1");
        StaticVariables._levelScore = score;
        Run("wait 0.1");
        Assert.Equal(band, Find("_inCashDisplay").GetComponent<GUIText>().text);
        Run("press GameManagerUW GameFailUnderWater");
        Assert.Equal(100 + paid, PlayerPrefs.GetInt("_inGameCash"));
        Assert.Equal(band, Find("CashText").GetComponent<Text>().text);
        Assert.True(Shown("_starvedPage"));
        Assert.False(Shown("_playArea") || Shown("unlockall"));
        // Within 1.3 s of failing, Level_Failed is printed and the unlock-all offer appears.
        Assert.Contains("Level_Failed", Run("wait 1.3"));
        Assert.True(Shown("unlockall"));
    }

    [Fact]
    public void PauseShowsThePausePageAndResumeUndoesIt()
    {
        Start("load UnderWaterScene", "wait 0.1", "press GameManagerUW PausePage", "wait 0.3");
        Assert.False(Shown("_playArea"));
        Assert.True(Shown("_pausePage"));
        // 0.3 s after pausing, the bubble menu has grown to 0.8. BackToGame sets it back to 0 at
        // once.
        Near(0.8f, At("_bubbleMenu").localScale.x, 0.001f);
        Run("press GameManagerUW BackToGame");
        Assert.True(Shown("_playArea"));
        Assert.False(Shown("_pausePage"));
        Assert.Equal(0, At("_bubbleMenu").localScale.x);
    }

    [Fact]
    public void JoystickSteersTheSharkWhichCannotSinkThroughTheGround()
    {
        Start("load UnderWaterScene", "hold 300 180 1");
        // Holding (300, 180) for 1 s moves the shark 5 along x only, and holding (228, 100) moves
        // it 5 along y only.
        Near(5, Shark.x, 0.01f);
        Run("touch GroundDetection Ground", "hold 228 100 1");
        // While GroundDetection touches Ground, the downward hold leaves y at 0.
        Near(0, Shark.y, 0.001f);
        Run("leave GroundDetection Ground", "hold 228 100 1");
        Near(-5, Shark.y, 0.01f);
        StaticVariables._sharkDead = true;
        // A dead shark does not steer: another second to the right leaves x at 5 instead of 10.
        Run("hold 300 180 1");
        Near(5, Shark.x, 0.01f);
    }

    [Fact]
    public void FishSchoolSwimsScattersAndComesBackWhenEatenAndLeft()
    {
        // The school swings between x 20 and -20. It reaches 20 by about 8.2 s and -20 eight
        // seconds later.
        Start("load UnderWaterScene", "wait 4.1");
        Assert.InRange(At("FishGroupMovement").position.x, -15, 15);
        Run("wait 4.1");
        Near(20, At("FishGroupMovement").position.x, 0.5f);
        Run("wait 8");
        Near(-20, At("FishGroupMovement").position.x, 0.5f);

        // Touching the shark scatters the fish from their rest spots at (i, 0, 0).
        Run("touch FishGroupMovement _sharkPlayer", "wait 2");
        Assert.NotEqual(new Vector3(1, 0, 0), At("Fish1").localPosition);
        At("_sharkPlayer").position = At("FishGroupMovement").position;
        // The shark is moved onto the school so all three fish can be eaten.
        Run("touch EatFishEffect Fish1", "touch EatFishEffect Fish2", "touch EatFishEffect Fish3", "wait 1");
        Assert.False(Find("Fish1").GetComponent<SkinnedMeshRenderer>().enabled);
        // Once the shark is 20 away, each fish is expected to be shown again at its rest spot
        // within 0.1 s, and the school then moves on.
        At("_sharkPlayer").position = new Vector3(20, 0, 0);
        Run("wait 0.1");
        for (int i = 1; i <= 3; i++)
        {
            Assert.True(Find("Fish" + i).GetComponent<SkinnedMeshRenderer>().enabled);
            Assert.Equal(new Vector3(i, 0, 0), At("Fish" + i).localPosition);
        }
        float gathered = At("FishGroupMovement").position.x;
        Run("wait 3.5");
        Assert.True(At("FishGroupMovement").position.x > gathered + 1);
    }

    [Fact]
    public void BubblesBurstFromEachEmitter()
    {
        Start("load UnderWaterScene", "wait 30.5");
        // At ten particles a burst in the stub, 50 to 60 means five or six bursts per emitter in
        // 30.5 s.
        Assert.InRange(Find("_bubble1").GetComponent<ParticleEmitter>().particleCount, 50, 60);
        Assert.InRange(Find("_bubble2").GetComponent<ParticleEmitter>().particleCount, 50, 60);
    }

    [Fact]
    public void CameraButtonsMoveTheCameraUpAndDown()
    {
        Start("load UnderWaterScene", "hold 1216 480 1");
        // Holding the upper button for 1 s raises the camera to 10. Holding the lower one for 0.5
        // s takes off half of that, leaving 5.
        Near(10, At("CameraShift").position.y, 0.01f);
        Run("hold 1216 320 0.5");
        Near(5, At("CameraShift").position.y, 0.01f);
    }

    [Fact]
    public void SplashIsCentredAndShowsEachFrameOnce()
    {
        Start("load UnderWaterScene", "wait 0.1", "press GuiTextureAnimation SplashNow");
        GUITexture splash = Find("GuiTextureAnimation").GetComponent<GUITexture>();
        // The inset is minus half of the 200 by 100 size, so the splash sits centred on its
        // viewport position.
        Assert.Equal(new Rect(-100, -50, 200, 100), splash.pixelInset);
        Assert.Equal("Splash1", splash.texture.name);
        // After Splash1, each later frame is expected once, and the last one stays.
        Assert.Equal("Splash2 Splash3 Splash3 Splash3", Textures("GuiTextureAnimation", 4));
    }
}
