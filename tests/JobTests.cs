// One test a job of ../shared/JOBS.md, then the rules they rest on, each run through the example's layout and frames.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Feeds each line to the host in order, as if it were typed.
    /// </summary>
    static void Run(params string[] lines)
    {
        foreach (var line in lines)
            Host.Command(line);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    static Vector3 At(string name) => Host.Find(name).position;

    // Opens the menu and plays; Level 1 is laid out at 0.5 seconds and the time is then 0.6.
    static void Level()
    {
        Host.Boot();
        Run("click Play", "wait 0.6");
    }

    [Fact]
    public void MenuFreesTheCursorAndPlaysOrQuitsHalfASecondAfterTheClick()
    {
        // The cursor is hidden and locked first so that the menu freeing it can be seen. At 0.4 s
        // neither the quit nor the load has happened; by 0.6 s it has.
        Host.Boot();
        (Cursor.visible, Cursor.lockState) = (false, CursorLockMode.Locked);
        Run("click Quit", "wait 0.4");
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.False(Engine.Quit);
        Run("wait 0.2");
        Assert.True(Engine.Quit);

        Host.Boot();
        Run("click Play", "wait 0.4");
        Assert.Equal("Start and end Screen", Scene);
        Run("wait 0.2");
        Assert.Equal("Level 1", Scene);
    }

    [Fact]
    public void MenuPlaysHoverClickAndLaterMusicThatLivesThroughLoads()
    {
        Host.Boot();
        var sounds = GameObject.Find("Audio").GetComponent<SFxAndMusic>();
        Run("hover");
        Assert.True(sounds.HoverOverButton.isPlaying);
        Assert.False(sounds.ButtonClicked.isPlaying);
        // The music is still off after 4.9 s and on by 5.1 s, after the load, on the same Audio
        // object the menu made.
        Run("click Play", "wait 4.9");
        Assert.True(sounds.ButtonClicked.isPlaying);
        Assert.False(sounds.Music.isPlaying);
        Run("wait 0.2");
        Assert.Equal("Level 1", Scene);
        Assert.Same(sounds.gameObject, GameObject.Find("Audio"));
        Assert.True(sounds.Music.isPlaying);
    }

    [Fact]
    public void SliderValueLivesThroughTheLoadOntoTheLevelCamera()
    {
        Host.Boot();
        Run("slider 80", "click Play", "wait 0.6");
        Assert.Equal(80, Host.Find("Main Camera").GetComponent<MoveCam>().mouseSensitivity);
    }

    [Fact]
    public void MouseLooksUpToTheClampAndTurnsWherePlayerOneWalks()
    {
        Level();
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Run("axis Mouse Y 1", "wait 1");
        // With Mouse Y held at 1, the pitch reaches -50 after one second and is held at -90 after
        // two.
        Assert.Equal(-50, Host.Pitch(), 1);
        Run("wait 1");
        Assert.Equal(-90, Host.Pitch(), 1);
        // Mouse X 1.8 for one second turns Player 1 to face +x, so walking forward for 0.2 s then
        // moves it 2.4 along x and not along z.
        Run("axis Mouse Y 0", "axis Mouse X 1.8", "wait 1", "axis Mouse X 0");
        Assert.Equal(90, Host.Facing("Player 1"), 1);
        Run("axis Vertical 1", "wait 0.2");
        Assert.Equal(2.4, At("Player 1").x, 2);
        Assert.Equal(0, At("Player 1").z, 2);
    }

    [Fact]
    public void PlayerOneWalksAtSpeedJumpsAndComesToRestOnTheFloor()
    {
        Level();
        Run("axis Vertical 1", "wait 1", "axis Vertical 0");
        // One second forward covers 12 units, a walk speed of 12 per second.
        Assert.Equal(12, At("Player 1").z, 2);
        Run("press Jump", "wait 0.8");
        Assert.InRange(At("Player 1").y, 3.5f, 4f);
        Run("wait 2");
        Assert.Equal(1, At("Player 1").y, 2);
    }

    [Fact]
    public void TSwapsThePlayersOnlyFromLevelThree()
    {
        Level();
        Game_Logic.Player_Level = 2;
        Run("press T", "wait 0.02");
        Assert.Equal(0, At("Player 1").x, 2);
        Game_Logic.Player_Level = 3;
        Run("press T", "wait 0.02");
        Assert.Equal(-8, At("Player 1").x, 2);
        Assert.Equal(0, At("Player 2").x, 2);
    }

    [Fact]
    public void RespawnAreaReloadsTheLevelAndKeepsTheCounter()
    {
        Level();
        Game_Logic.Player_Level = 5;
        var before = Host.Find("Player 1");
        // Walking -z at 12 per second for 0.5 s passes z -5 onto the respawn area; a new Player 1
        // object shows that the level was laid out again.
        Run("axis Vertical -1", "wait 0.5");
        Assert.NotSame(before, Host.Find("Player 1"));
        Assert.True(At("Player 1").z > -2);
        Assert.Equal("Level 1", Scene);
        Assert.Equal(5, Game_Logic.Player_Level);
    }

    [Fact]
    public void BothPlayersOnTheGoalLoadTheNextLevel()
    {
        Level();
        // Player 2 starts on the goal, so Player 1 walking -x onto it is enough.
        Run("axis Horizontal -1", "wait 0.5");
        Assert.Equal("Level 2", Scene);
        Assert.Equal(2, Game_Logic.Player_Level);
    }

    [Fact]
    public void EachPlateShowsAndSolidifiesOnlyItsOwnBlock()
    {
        Level();
        // At 12 per second, Player 1's centre is at x 6 on plate 0 after 0.5 s, and it moves 2.4
        // units, one plate, every 0.2 s after that.
        Run("axis Horizontal 1");
        for (int plate = 0; plate < 4; plate++)
        {
            Run(plate == 0 ? "wait 0.5" : "wait 0.2");
            for (int i = 0; i < 4; i++)
            {
                var block = GameObject.Find("Block " + i);
                Assert.Equal(plate == i, block.GetComponent<MeshRenderer>().enabled);
                Assert.Equal(plate == i, block.GetComponent<BoxCollider>().enabled);
            }
        }
    }

    [Fact]
    public void MovingBlocksGoToAndFro()
    {
        Level();
        Assert.Equal(-3 + 1.2, At("X Block").x, 2);
        Assert.Equal(6 + 1.2 - 5, At("Y Block").y, 2);
        Run("wait 1");
        Assert.Equal(-3 + 2.8, At("X Block").x, 2);
        Run("wait 5");
        Assert.Equal(6 + 6.8 - 5, At("Y Block").y, 2);
    }

    [Fact]
    public void JumpsOnlyFromGroundPlateOrGoalAndNeverInMidAir()
    {
        Level();
        // The second press comes 0.7 s into the first jump, in mid-air, and must not lift Player 1
        // again.
        Run("press Jump", "wait 0.7", "press Jump", "wait 1");
        Assert.Equal(1, At("Player 1").y, 2);
        Run("axis Horizontal 1", "wait 0.5", "axis Horizontal 0", "press Jump", "wait 0.2");
        Assert.True(At("Player 1").y > 2);
        Run("wait 2");
        Game_Logic.Player_Level = 3;
        // After the swap, Player 1 stands at x -8 on the goal and jumps from there.
        Run("press T", "wait 0.02", "press Jump", "wait 0.2");
        Assert.Equal(-8, At("Player 1").x, 2);
        Assert.True(At("Player 1").y > 2);
    }

    [Fact]
    public void LevelEightLeadsToTheEndScreenAndAWinAtZeroToLevelTwo()
    {
        Level();
        Game_Logic.Player_Level = 8;
        Run("axis Horizontal -1", "wait 0.5");
        Assert.Equal("Start and end Screen", Scene);
        Assert.Equal(0, Game_Logic.Player_Level);
        // The Horizontal axis is still -1, so once Level 1 is laid out Player 1 walks onto the
        // goal again, and that win with the counter at 0 loads Level 2 with the counter at 2.
        Run("click Play", "wait 0.6", "wait 0.5");
        Assert.Equal("Level 2", Scene);
        Assert.Equal(2, Game_Logic.Player_Level);
    }
}
