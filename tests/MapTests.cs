/*
 * Drives the level-selection map and the loading scene through Play's host commands, then reads
 * the results from scene objects, StaticVariables and PlayerPrefs. Each test begins with
 * Play.Start, which resets every StaticVariables field to its default and opens the menu. Later
 * "load" commands in the same test keep the statics, so visit counts add up across them. Clicks at
 * x 128 and x 1152 step the camera back and forward between islands, going by how these tests
 * expect the camera to turn. A click at 640, 400 acts on the island being faced.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MapTests
{
    /// <summary>
    /// A disabled GUITexture stays active in the scene, so this reads the component's enabled flag
    /// rather than Shown.
    /// </summary>
    static bool LockShown => Find("_lock").GetComponent<GUITexture>().enabled;

    [Fact]
    public void OpeningTheMapShowsLocksSlidesTheUiInAndCountsTheVisit()
    {
        Start("pref _islandUnlocked 3", "load LevelSelection", "wait 0.1");
        Assert.False(Shown("Lock2") || Shown("Lock3"));
        Assert.True(Shown("Lock4") && Shown("Lock5"));
        // At 0.1 s the panel is still below its rest height of 0, part way through sliding in; by
        // 1.1 s it has arrived.
        Assert.InRange(At("_levelSelectUI").position.y, -1, -0.1f);
        Run("wait 1");
        Near(0, At("_levelSelectUI").position.y, 0.001f);
        Assert.Equal(1, StaticVariables.sv_showLevel);
    }

    [Fact]
    public void EveryThirdVisitOpensTheUnlockPopupWhichHoldsClicksUntilClosed()
    {
        // Three visits in a row. The popup is expected between 1.9 and 2.1 s after the third.
        Start("pref _islandUnlocked 1", "load LevelSelection", "wait 0.1", "load LevelSelection", "wait 0.1", "load LevelSelection", "wait 1.9");
        Assert.False(Shown("mg_levelPop"));
        Run("wait 0.2");
        Assert.True(Shown("mg_levelPop") && StaticVariables.popUpEnabled);
        // With the popup up, a click on the faced island must not leave the map, so
        // CamLevelSelection is still found.
        Run("click 640 400", "wait 0.1");
        Assert.NotNull(Find("CamLevelSelection"));
        Run("press CamLevelSelection RemoveUnlockLevel");
        Assert.False(Shown("mg_levelPop") || StaticVariables.popUpEnabled);
        Run("click 640 400");
        Assert.NotNull(Find("FullScreenGui"));

        // Run keeps the statics, so three more visits take sv_showLevel from 3 to 6. With
        // _islandUnlocked at 5, no popup is expected.
        Run("pref _islandUnlocked 5", "load LevelSelection", "wait 0.1", "load LevelSelection", "wait 0.1", "load LevelSelection", "wait 3");
        Assert.Equal(6, StaticVariables.sv_showLevel);
        Assert.False(Shown("mg_levelPop"));
    }

    [Fact]
    public void ArrowsTurnTheMapAndTheLockFollowsTheFacedIsland()
    {
        // A back click while facing the first island leaves _cameraNumber at 1.
        Start("pref _islandUnlocked 2", "load LevelSelection", "wait 1.1", "click 128 400", "wait 1");
        Assert.Equal(1, Find("CamLevelSelection").GetComponent<CamLevelSelection>()._cameraNumber);
        float[] angles = { 73, 145, 217.5f, 289.5f };
        for (int i = 0; i < 4; i++)
        {
            Run("click 1152 400", "wait 0.5");
            // Half a second into each turn, the camera is expected to be past the island before,
            // about 72 degrees back, but not yet at the next. For example, the first turn must
            // read between 1 and 72.
            Assert.InRange(At("CamLevelSelection").eulerAngles.y, angles[i] - 72, angles[i] - 1);
            Run("wait 0.6");
            Near(angles[i], At("CamLevelSelection").eulerAngles.y);
            // With _islandUnlocked 2, the first stop (island 2) is open, so the lock is expected
            // from the second stop on.
            Assert.Equal(i > 0, LockShown);
        }
        Assert.False(Find("btn_nextLvl").GetComponent<GUITexture>().enabled);
        // A forward click at the last island leaves the camera where it is. Three back clicks sent
        // with no wait between them still carry it back three islands.
        Run("click 1152 400", "wait 1.1");
        Near(289.5f, At("CamLevelSelection").eulerAngles.y);
        Run("click 128 400", "click 128 400", "click 128 400", "wait 1.1");
        Near(73, At("CamLevelSelection").eulerAngles.y);
        Assert.False(LockShown);
    }

    [Fact]
    public void ClickingAnOpenIslandOpensTheLoadingScene()
    {
        // Three forward clicks from island 1 face island 4, which is locked while _islandUnlocked
        // is 3.
        Start("pref _islandUnlocked 3", "load LevelSelection", "wait 1.1", "click 1152 400", "click 1152 400", "click 1152 400", "wait 1.1", "click 640 400");
        Assert.NotNull(Find("Level_4"));
        Run("click 128 400", "wait 1.1");
        Assert.Contains("Level3", Run("click 640 400"));
        Assert.Equal((3, "Level3"), (StaticVariables._levelSelected, StaticVariables._loadScene));
        Assert.NotNull(Find("FullScreenGui"));

        // With nothing unlocked, the first island still loads Level1.
        Run("pref _islandUnlocked 0", "load LevelSelection", "wait 0.1", "click 640 400");
        Assert.Equal("Level1", StaticVariables._loadScene);
        Assert.NotNull(Find("FullScreenGui"));
    }

    [Fact]
    public void CashLabelShowsTheStoredCash()
    {
        // A cash change made while the map is open must reach the label within 0.1 s.
        Start("pref _inGameCash 250", "load LevelSelection", "wait 0.1", "pref _inGameCash 900", "wait 0.1");
        Assert.Equal("900", Find("_cashText").GetComponent<Text>().text);
    }

    [Fact]
    public void BoatsBobAndTheSailingBoatGoesToPointAThenPointB()
    {
        Start("load LevelSelection");
        float bottom = 1, top = -1;
        // 240 steps of 0.0166 s cover about 4 s, long enough for the bob to reach both ends of its
        // 0 to 0.3 range.
        for (int i = 0; i < 240; i++)
        {
            Run("wait 0.0166");
            bottom = System.Math.Min(bottom, At("WaveBoat").localPosition.y);
            top = System.Math.Max(top, At("WaveBoat").localPosition.y);
        }
        Near(0, bottom, 0.01f);
        Near(0.3f, top, 0.01f);
        Near(30, At("WaveBoat").position.x, 0.001f);
        Assert.NotEqual(0, At("WaveBoat").localEulerAngles.z);
        Near(-10, At("_boatFloat").position.x, 0.01f);
        Near(60, At("_boatFloat").position.z, 0.01f);
        // About 4 s in, the floating boat is still at z 60. After 2 more seconds the sailing boat
        // faces y 0, and 2.5 s later it has reached z 74.
        Run("wait 2");
        Near(0, At("SailingBoat").eulerAngles.y, 1);
        Run("wait 2.5");
        Near(74, At("_boatFloat").position.z, 0.01f);
    }

    [Fact]
    public void BlockadeRisesAndReturnsWithoutEnd()
    {
        // The blockade is expected to take 1 s up to 0.5 and 1 s back down, so it is at the top at
        // 1, 3, 5 and 7 s.
        Start("load LevelSelection", "wait 1");
        Near(0.5f, At("BlockadeScript").position.y, 0.02f);
        Run("wait 1");
        Near(0, At("BlockadeScript").position.y, 0.02f);
        Run("wait 5");
        Near(0.5f, At("BlockadeScript").position.y, 0.02f);
    }

    [Fact]
    public void LoadingFramesFillTheScreenAndLoop()
    {
        // The full-screen texture matches the 1280 by 800 screen, and the three frames change each
        // 0.1 s. Samples from 0.15 s on read Loading2, Loading3, then wrap back to Loading1.
        Start("load LoadingScene", "wait 0.05");
        Assert.Equal(new Rect(0, 0, 1280, 800), Find("FullScreenGui").GetComponent<GUITexture>().pixelInset);
        Assert.Equal("Loading2 Loading3 Loading1 Loading2 Loading3", Textures("GuiTextureAnimation", 5));
    }
}
