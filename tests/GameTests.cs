/*
 * Plays the game as a player would, through the same host calls the example makes. Each test
 * starts over with Scenes.Start, then drives frames with Engine.Run, holds keys in Engine.Held and
 * clicks or slides through Scenes. It then checks scene objects, printed texts, sound state and
 * the stored best score. Menu, Game, Hold and Catch build on one another, so a test reaches play
 * in a few lines. Engine and PlayerPrefs keep static state, so tests must run one at a time, and
 * the constructor zeroes the best score first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

// The stand-in's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game from the example's scenes as a player would, one job a test.
public class GameTests
{
    /// <summary>
    /// Equals Time.deltaTime, so Engine.Run(Frame) runs exactly one frame, since Math.Round(0.02 /
    /// 0.02) is 1.
    /// </summary>
    const float Frame = 0.02f;
    static Transform Player => GameObject.Find("Player").transform;
    static float X => Player.position.x;
    static AudioSource MenuMusic => GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
    /// <summary>
    /// Throws if no object of that name, or none with a text, is in the scene.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;

    public GameTests()
    {
        // Keeps the stored best score out of the user's own folder.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.GetTempPath());
        // SetInt writes through PlayerPrefs' cached dictionary, so GetInt also sees 0 from here on
        // in this process.
        PlayerPrefs.SetInt("HighScore", 0);
    }

    static void Menu()
    {
        Scenes.Start();
        Engine.Run(8);
    }

    static void Game()
    {
        Menu();
        Scenes.Click("Play");
        // Objects a scene builds at the end of a frame get Start only at the beginning of the
        // next, so this frame starts the Gameplay scripts.
        Engine.Run(Frame);
    }

    static void Hold(float seconds, params KeyCode[] keys)
    {
        Engine.Held.UnionWith(keys);
        Engine.Run(seconds);
        // Clearing keeps keys from staying down through later Run calls.
        Engine.Held.Clear();
    }

    /// <summary>
    /// Single throws unless exactly one block clone is in the scene, so this is only called while
    /// one is.
    /// </summary>
    static GameObject FirstBlock() => Engine.Objects.Single(o => o.name == "Block(Clone)");

    // Moves the player under the first block, then runs the frames until it scores.
    static void Catch()
    {
        float x = FirstBlock().transform.position.x;
        // At ten a second from the centre, a block at x = -3 takes a 0.3 s hold of Left, which is
        // 15 frames.
        Hold(Math.Abs(x) / 10, x > 0 ? RightArrow : LeftArrow);
        // At most 100 frames, two seconds, so a missed block ends the wait.
        for (int i = 0; i < 100 && Text("Text (TMP)") == "Point: 0"; i++)
        {
            Engine.Run(Frame);
        }
    }

    static float SecondsToMenu(float barScale)
    {
        Scenes.Start();
        var bar = GameObject.Find("Bar").transform;
        bar.localScale = new Vector3(barScale, 1, 1);
        float seconds = 0;
        // The 20 s cap stops the loop if Loading never ends.
        for (; Engine.Scene == "Loading" && seconds < 20; seconds += Frame)
        {
            Engine.Run(Frame);
        }
        Assert.InRange(bar.localScale.x, 11.9f, 12.1f);
        return seconds;
    }

    [Fact]
    public void LoadingBarGrowsFromItsSceneScaleToTheMenu()
    {
        // Starting halfway, at scale 6, takes about half as long.
        Assert.InRange(SecondsToMenu(0), 5.9f, 7.3f);
        Assert.InRange(SecondsToMenu(6), 2.9f, 3.7f);
    }

    [Fact]
    public void MenuMusicPlaysIntoTheMenuStopsInTheGameAndComesBack()
    {
        Menu();
        Assert.True(MenuMusic.isPlaying);
        // The menu's PlayMusic did not restart it.
        Assert.InRange(MenuMusic.time, 7.9f, 8.1f);
        Scenes.Click("Play");
        Engine.Run(Frame);
        Assert.False(MenuMusic.isPlaying);
        Scenes.Click("Back");
        Engine.Run(Frame);
        Assert.True(MenuMusic.isPlaying);
    }

    [Fact]
    public void ButtonsLoadTheirScenesAndExitQuits()
    {
        Menu();
        Assert.Equal("MainMenu", Engine.Scene);
        foreach (var (button, scene) in new[] { ("Play", "Gameplay"), ("Back", "MainMenu"), ("Credits", "Credits"), ("Back", "MainMenu") })
        {
            Scenes.Click(button);
            Assert.Equal(scene, Engine.Scene);
        }
        Assert.False(Engine.HasQuit);
        Scenes.Click("Exit");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SliderSetsTheMenuMusicVolume()
    {
        Menu();
        Assert.Equal("Music Volume : 100%", Text("Music Value"));
        Scenes.Slide(0.25f);
        Assert.Equal(0.25f, MenuMusic.volume);
        Assert.Equal("Music Volume : 25%", Text("Music Value"));
    }

    [Fact]
    public void ArrowsMoveTenASecondAndADashComesOnlyAfterTheCooldown()
    {
        Game();
        Hold(0.5f, RightArrow);
        Assert.Equal(5, X, 0.01);
        Hold(Frame, Space);
        Hold(0.4f, LeftArrow);
        Assert.Equal(-5, X, 0.01);
        // 0.08 s of dash left, then 10 a second.
        Hold(0.4f, RightArrow);
        Assert.Equal(0.2, X, 0.31);
        Engine.Run(2.5f);
        Hold(Frame, Space);
        Hold(0.2f, RightArrow);
        // Two units in 0.2 s is the plain ten a second, so this Space gave no dash; 0.2 s later
        // the same hold covers five.
        Assert.Equal(2.2, X, 0.31);
        Engine.Run(0.2f);
        Hold(Frame, Space);
        Hold(0.2f, RightArrow);
        Assert.Equal(7.2, X, 0.31);
    }

    [Fact]
    public void PlayerStopsHalfItsSizeInsideTheCameraView()
    {
        Game();
        // 5 × 1920 / 1080 − 0.5 ≈ 8.39, and 1.5 s at ten a second is enough to reach the edge from
        // the centre.
        float right = 5f * Screen.width / Screen.height - 0.5f;
        Hold(1.5f, LeftArrow, DownArrow);
        Assert.Equal((-right, -4.5f), (X, Player.position.y));
        Hold(2, RightArrow, UpArrow);
        Assert.Equal((right, 4.5f), (X, Player.position.y));
    }

    [Fact]
    public void BlocksFallAndComeFasterAsTheGameMusicGoesOn()
    {
        Game();
        var block = FirstBlock();
        Engine.Run(1);
        Assert.Equal(-2, block.transform.position.y, 0.01);
        Engine.Run(1.9f);
        Assert.Contains(block, Engine.Objects);
        Engine.Run(0.2f);
        Assert.DoesNotContain(block, Engine.Objects);

        var music = GameObject.Find("Game Music").GetComponent<AudioSource>();
        var seen = new HashSet<GameObject>(Engine.Objects);
        var spawns = new List<(float at, float music)>();
        // 3500 frames are 70 s, so the game music passes 65.
        for (int frame = 0; frame < 3500; frame++)
        {
            Engine.Run(Frame);
            foreach (var spawned in Engine.Objects.Where(seen.Add).ToList())
            {
                Assert.Equal(5.5f, spawned.transform.position.y);
                Assert.InRange(spawned.transform.position.x, -8, 8);
                spawns.Add((frame * Frame, music.time));
            }
        }
        Assert.True(spawns.Last().music > 65);
        for (int i = 1; i < spawns.Count; i++)
        {
            float time = spawns[i - 1].music;
            // The gap after a spawn depends on the music time at that spawn: a spawn at 30 s of
            // music expects the next 1.2 s, or 60 frames, later.
            float gap = time >= 65 ? 0.7f : time >= 40 ? 1f : time >= 26 ? 1.2f : 1.5f;
            // A tolerance well under a frame means the gap must be a whole number of frames.
            Assert.Equal(gap, spawns[i].at - spawns[i - 1].at, 0.005);
        }
    }

    [Fact]
    public void CatchingABlockScoresOnceRecoloursThePlayerAndTakesTheBlocksSprite()
    {
        Game();
        var sprite = Player.GetComponent<SpriteRenderer>();
        sprite.color = Color.black;
        var block = FirstBlock();
        Catch();
        // Moving off and back is expected to leave the score at one.
        Hold(0.12f, RightArrow);
        Hold(0.12f, LeftArrow);
        Engine.Run(0.4f);
        Assert.Equal("Point: 1", Text("Text (TMP)"));
        Assert.Contains(sprite.color, new[] { Color.blue, Color.red, Color.white, Color.green, Color.magenta, Color.gray });
        Assert.Null(block.GetComponent<SpriteRenderer>());
        Assert.Contains(block, Engine.Objects);
    }

    [Fact]
    public void ABestScoreIsStoredAtOnceAndShownAfterARestart()
    {
        Game();
        Assert.Equal("Point: 0", Text("Text (TMP)"));
        Assert.Equal("Highscore: 0", Text("The Highscore"));
        Catch();
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore", 0));
        Game();
        Assert.Equal("Highscore: 1", Text("The Highscore"));
    }
}
