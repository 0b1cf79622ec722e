/*
 * xUnit tests that build scenes through Program.AddScenes, drive them with the same typed commands
 * as the console, and then check which objects are active, which triggers the camera got, which
 * sprite the cursor shows and the flags on GameControls. Each test starts with Load, whose
 * LoadScene empties the objects and pending coroutines. Time.time and Program's click table are
 * not reset, so the waits count from each test's own commands rather than from zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Returns null for a scene without a GameController, such as MainMenu. Registering the scenes
    /// again only overwrites the same two entries.
    /// </summary>
    static GameControls Load(string scene)
    {
        Program.AddScenes();
        SceneManager.LoadScene(scene);
        return GameObject.Find("GameController")?.GetComponent<GameControls>();
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines) Program.Play(line);
    }

    static bool Shown(string name) => GameObject.Find(name) != null;

    static Animator Camera() => GameObject.Find("Main Camera").GetComponent<Animator>();

    [Fact]
    public void MenuShowsHowToAndLoadsOnlyScenesInTheBuildSettings()
    {
        Load("MainMenu");
        Play("click HowToButton");
        Assert.True(Shown("HowTo"));
        // This scene is not in the build settings, so nothing is unloaded and the menu stays.
        SceneManager.LoadScene("Credits");
        Assert.True(Shown("Menu"));
        Play("click PlayButton");
        Assert.True(Shown("Marshmallows"));
    }

    [Fact]
    public void DownButtonMovesTheCameraAndHides()
    {
        Load("Game");
        Play("click DownButton");
        Assert.Equal(new[] { "PlayAnimation" }, Camera().triggers);
        Assert.False(Shown("DownButton"));
    }

    [Fact]
    public void MarshmallowIsTakenOnceAndEnablesTheStick()
    {
        var controls = Load("Game");
        var stick = GameObject.Find("Stick").GetComponent<GrabStick>();
        Play("enter Marshmallows");
        Assert.True(Shown("MarshmallowTooltip") && !stick.enabled);
        Play("click Marshmallows", "enter Marshmallows");
        Assert.False(Shown("MarshmallowTooltip"));
        Assert.True(controls.didGetMarshmallow && stick.enabled);
    }

    [Fact]
    public void StickNeedsTheMarshmallowThenArmsTheFire()
    {
        var controls = Load("Game");
        // Before the marshmallow is taken, hovering over and clicking the stick must show nothing
        // and set no flag.
        Play("click DownButton", "enter Stick", "click Stick");
        Assert.False(Shown("StickTooltip") || Shown("StickCursor") || controls.didGetStick);
        Play("click Marshmallows", "click Stick", "click Stick");
        Assert.True(controls.didGetStick);
        Assert.Equal(new[] { "PlayAnimation", "PlayAnimation" }, Camera().triggers);
        Assert.True(Shown("StickCursor"));
        Assert.True(GameObject.Find("Fire").GetComponent<CampfireClickEvent>().canClick);
    }

    [Fact]
    public void CursorFollowsTheMouse()
    {
        Load("Game");
        Play("mouse 3 4", "click Marshmallows", "click Stick");
        var cursor = GameObject.Find("StickCursor").GetComponent<RectTransform>();
        Assert.Equal(new Vector3(3, 4, 0), cursor.position);
        Play("mouse 5 6");
        Assert.Equal(new Vector3(5, 6, 0), cursor.position);
    }

    [Fact]
    public void FireRoastsEightSecondsBurnsFiveThenResetsTheRound()
    {
        var controls = Load("Game");
        var fire = GameObject.Find("Fire").GetComponent<CampfireClickEvent>();
        var cursor = fire.stickCursor.GetComponent<RectTransform>();
        // Without the stick, the fire shows no tooltip and the cursor keeps its idle sprite.
        Play("enter Fire", "click Fire");
        Assert.False(Shown("FireTooltip"));
        Assert.Equal("idle", fire.stickCursor.sprite.name);
        Play("click DownButton", "click Marshmallows", "click Stick", "mouse 1 1", "enter Fire");
        Assert.True(Shown("FireTooltip"));
        // The test expects the fire's timer to start at this click. The two commands after it take
        // no time, so the roasting sprite must last through 7.75 seconds and turn burnt at 8, and
        // the round resets at 8 + 5 = 13.
        Play("click Fire", "click Stick", "mouse 2 2", "wait 7.75");
        Assert.False(Shown("FireTooltip") || fire.canClick);
        Assert.Equal("roasting", fire.stickCursor.sprite.name);
        // While roasting, the cursor stays where it was even though the mouse moved; once the
        // stick is burnt, it follows the mouse again.
        Assert.Equal(new Vector3(1, 1, 0), cursor.position);
        Play("wait 0.25");
        Assert.Equal("burnt", fire.stickCursor.sprite.name);
        Assert.Equal(new Vector3(2, 2, 0), cursor.position);
        Play("wait 4.75");
        Assert.True(Shown("StickCursor"));
        Play("wait 0.25");
        Assert.Equal("idle", fire.stickCursor.sprite.name);
        Assert.False(Shown("StickCursor") || controls.didGetMarshmallow || controls.didGetStick);
        Assert.True(Shown("DownButton"));
    }
}
