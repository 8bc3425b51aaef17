/*
 * Checks the menu scene that Play.Start opens: the camera's intro flight, the camera glides
 * between the menu, store and theme screens, the theme and shark choice, and the store. Methods on
 * scene objects are called by name with "press". Results are read from transforms, labels,
 * StaticVariables, PlayerPrefs and what the game prints.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void IntroFlightFollowsThePathThenFacesTheEndRotation()
    {
        Start("wait 5");
        Vector3 halfWay = At("CameraMenu").position;
        Assert.InRange(halfWay.z, -39, -11);
        // The last argument counts decimal places, so this fails only if z rounds to -25.0.
        Assert.NotEqual(-25, halfWay.z, 1);
        // By 11.6 s the flight has ended at (0, 3, -10), facing x 10 and y 20.
        Run("wait 6.6");
        Vector3 end = At("CameraMenu").position, angles = At("CameraMenu").eulerAngles;
        Near(0, end.x);
        Near(3, end.y);
        Near(-10, end.z);
        Near(10, angles.x);
        Near(20, angles.y);
    }

    [Fact]
    public void CameraGlidesTowardStoreThemeAndBack()
    {
        Start("wait 1", "press CameraEffect GoToStore", "wait 0.5");
        float first = At("CameraEffect").position.x;
        Run("wait 0.5");
        // Half a second after GoToStore, x must be at least 1 and at least 1 short of where it is
        // at 1 s, so the camera is still moving then.
        Assert.InRange(first, 1, At("CameraEffect").position.x - 1);
        Assert.True(At("CameraEffect").position.x < 20);
        Run("press CameraEffect GoToTheme", "wait 3");
        Assert.InRange(At("CameraEffect").position.x, -20, -5);
        Run("press CameraEffect GoToMenuFromTheme", "wait 3");
        Near(0, At("CameraEffect").position.x, 3);
    }

    [Fact]
    public void ThemeChoiceSetsTheThemeAndShowsTheChosenShark()
    {
        Start("pref _inGameCash 500", "press ThemeSelectionObj SetActive true");
        Assert.Equal("500", Find("TotalCash").GetComponent<Text>().text);
        Run("press ThemeSelectionObj OnSurfaceClick");
        // Start left _sharkSelected at 0, so the surface choice itself sets the shark to 1.
        Assert.Equal(("LevelSelection", 1, 1), (StaticVariables._goToMenu, StaticVariables.SelectedTheme, StaticVariables._sharkSelected));
        Assert.True(Shown("LevelSelectionObj"));
        Assert.False(Shown("ThemeSelectionObj"));

        // Set before the underwater choice, which is expected to keep it at 3 and show only that
        // shark.
        StaticVariables._sharkSelected = 3;
        Run("press ThemeSelectionObj SetActive true", "press ThemeSelectionObj UnderWaterClick");
        Assert.Equal(("UnderWaterScene", 2, 3), (StaticVariables._goToMenu, StaticVariables.SelectedTheme, StaticVariables._sharkSelected));
        Assert.True(Shown("sharkselectionScript") && Shown("SharksUi") && Shown("Shark3"));
        Assert.False(Shown("Shark1") || Shown("Shark5") || Shown("ThemeSelectionObj"));

        // MenuButtons is hidden first so that OnBack must show it again. The theme chosen before
        // stays 2.
        Run("press MenuButtons SetActive false", "press ThemeSelectionObj SetActive true", "press ThemeSelectionObj OnBack");
        Assert.False(Shown("ThemeSelectionObj"));
        Assert.True(Shown("MenuButtons"));
        Assert.Equal(2, StaticVariables.SelectedTheme);
    }

    [Fact]
    public void StoreShowsPricesAndPurchasesAnswerUnpaid()
    {
        Start("pref _inGameCash 100", "press StoreHandler SetActive true");
        Assert.False(Shown("MenuButtons"));
        Assert.All(new[] { "NoAds", "AllSharks", "UnlockAll" }, label => Assert.StartsWith("$", Find(label).GetComponent<Text>().text));
        string bought = Run("press StoreHandler OnPClick 0", "press StoreHandler OnPClick 1", "press StoreHandler OnPClick 2");
        // Counts the occurrences of "unpaid" in the output: one for each of the three products.
        // The stored cash stays 100.
        Assert.Equal(3, bought.Split("unpaid").Length - 1);
        Assert.Equal(100, PlayerPrefs.GetInt("_inGameCash"));
        // An index outside 0 to 2 is expected to print nothing.
        Assert.Equal("", Run("press StoreHandler OnPClick 7"));
        Assert.Contains("More games", Run("press StoreHandler OnMoreGamesClick"));
        Run("press StoreHandler OnBackClick");
        Assert.True(Shown("MenuButtons"));
        Assert.False(Shown("StoreHandler"));
    }
}
