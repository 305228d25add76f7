/*
 * Exercises the main menu scene through GameTest helpers: each test loads "MainMenu", sends named
 * handler messages or key presses with Do, then asserts on which objects are shown, on sprite and
 * text values, on PlayerPrefs and on Application state. PlayerPrefs written during one Load are
 * still there at the next Load within the same test. Several tests rely on this to check that
 * settings and the rate-prompt start count persist from one start to the next.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void RatePromptShowsOnEveryThirdStartUntilRated()
    {
        // The first start shows no prompt and the second does, so the number of starts must be
        // kept across loads; while the prompt is up, "mainbtn" is hidden.
        Load("MainMenu");
        Assert.False(Shown("RateDialog"));
        Load("MainMenu");
        Assert.True(Shown("RateDialog"));
        Assert.False(Shown("mainbtn"));
        // Once AlreadyRated is 1, the prompt must stay hidden on each of the next three starts,
        // which spans at least one more point where the count would have shown it.
        PlayerPrefs.SetInt("AlreadyRated", 1);
        for (int start = 0; start < 3; start++)
        {
            Load("MainMenu");
            Assert.False(Shown("RateDialog"));
        }
    }

    [Fact]
    public void PlayOpensTheBusShop()
    {
        Load("MainMenu");
        Do("MainMenuScript PlayButtonClicked");
        Assert.Equal("Bus Selection", Application.loadedLevelName);
    }

    [Fact]
    public void RateAndStoreLinks()
    {
        Load("MainMenu");
        Do("MainMenuScript RateButtonClicked");
        // The rate handler sets AlreadyRated at once and leaves the dialog open until a choice is
        // made.
        Assert.Equal(1, Pref("AlreadyRated"));
        Assert.True(Shown("RateDialog"));
        Do("MainMenuScript likeItClicked");
        Assert.StartsWith("market://details?", Application.openedURL);
        Assert.False(Shown("RateDialog"));
        Assert.True(Shown("mainbtn"));
        // After like-it has closed the dialog, this chain reopens it, dismisses it with Later and
        // then clicks More, so the URL checked below comes from More.
        Do("MainMenuScript RateButtonClicked", "MainMenuScript LaterButtonClicked", "MainMenuScript MoreButtonClicked");
        Assert.False(Shown("RateDialog"));
        Assert.StartsWith("market://search?", Application.openedURL);
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        Load("MainMenu");
        // Escape opens the exit dialog instead of quitting, and the main buttons hide until a
        // choice is made.
        Do("key Escape");
        Assert.True(Shown("ExitDialog"));
        Assert.False(Shown("mainbtn"));
        Do("MainMenuScript noButtonClicked");
        Assert.False(Shown("ExitDialog"));
        Assert.True(Shown("mainbtn"));
        // Application.quit is asserted only after the yes handler, which runs with the exit dialog
        // reopened.
        Do("key Escape", "MainMenuScript yesButtonCliekd");
        Assert.True(Application.quit);
    }

    [Fact]
    public void SettingsPanelOpensAndCloses()
    {
        PlayerPrefs.SetInt("UserCash", 250);
        Load("MainMenu");
        // Cash is written with a leading space, so 250 becomes " 250".
        Assert.Equal(" 250", Text("Totalcash"));
        Do("SettingButtonHandler SettingButtonClicked");
        Assert.True(Shown("SettingMenu") && Shown("Back"));
        Assert.False(Shown("setting"));
        Do("SettingButtonHandler BackButton");
        Assert.False(Shown("SettingMenu") || Shown("Back"));
        Assert.True(Shown("setting"));
    }

    [Fact]
    public void GraphicsCyclesAndGoesOnFromTheSavedLevel()
    {
        (string, int, int) Graphics() => (Sprite("Graphics"), QualitySettings.level, Pref("GraphicsControls"));
        Load("MainMenu");
        // From a fresh start, one right step gives medium with quality level 2 and pref 2, and a
        // second gives high with 5 and 3.
        Do("SettingButtonHandler RightButtonGraphics");
        Assert.Equal(("medium", 2, 2), Graphics());
        Do("SettingButtonHandler RightButtonGraphics");
        Assert.Equal(("high", 5, 3), Graphics());
        // Quality is reset to 0 before the reload, so the restored high/5/3 shows that the saved
        // pref, not the current QualitySettings, sets the level on start.
        QualitySettings.SetQualityLevel(0);
        Load("MainMenu");
        Assert.Equal(("high", 5, 3), Graphics());
        // Right from high wraps to low (0, 1); left from low wraps back to high, then steps down
        // through medium to low.
        Do("SettingButtonHandler RightButtonGraphics");
        Assert.Equal(("low", 0, 1), Graphics());
        Do("SettingButtonHandler LeftButtonGraphics");
        Assert.Equal(("high", 5, 3), Graphics());
        Do("SettingButtonHandler LeftButtonGraphics");
        Assert.Equal(("medium", 2, 2), Graphics());
        Do("SettingButtonHandler LeftButtonGraphics");
        Assert.Equal(("low", 0, 1), Graphics());
    }

    [Fact]
    public void MusicTogglesAndIsRestoredAtTheNextStart()
    {
        (string, float, int) Music() => (Sprite("On"), Get<AudioSource>("MMSound").volume, Pref("MusicControl"));
        Load("MainMenu");
        // Turning music off sets the sprite to "off", volume to 0 and the pref to 2, and a reload
        // keeps all three; right turns it back to On, 1 and pref 1.
        Do("SettingButtonHandler LeftButtonMusic");
        Assert.Equal(("off", 0f, 2), Music());
        Load("MainMenu");
        Assert.Equal(("off", 0f, 2), Music());
        Do("SettingButtonHandler RightButtonMusic");
        Assert.Equal(("On", 1f, 1), Music());
    }

    [Fact]
    public void SpeedUnitsToggleFromTheSavedUnit()
    {
        Load("MainMenu");
        // Left from the default unit gives kmh and pref 2; after the reload, right gives mph and
        // pref 1, so the toggle works from the saved unit.
        Do("SettingButtonHandler LeftButtonMatrics");
        Assert.Equal(("kmh", 2), (Sprite("Matrics"), Pref("MatricsControl")));
        Load("MainMenu");
        Do("SettingButtonHandler RightButtonMatrics");
        Assert.Equal(("mph", 1), (Sprite("Matrics"), Pref("MatricsControl")));
    }
}
