using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game's scenes as the editor lays them out: their objects, the scripts on them and the
// fields set in the inspector, and the buttons and the slider that the player uses.
public static class Scenes
{
    /// <summary>
    /// Keyed by object, not name. Entries from earlier scenes stay, but Click never reaches them,
    /// because Find only returns objects still in Engine.Objects.
    /// </summary>
    static readonly Dictionary<GameObject, Action> buttons = new();

    // Starts the game afresh: registers the scenes and loads "Loading".
    public static void Start()
    {
        Engine.Reset();
        buttons.Clear();
        Engine.Register("Loading", Loading);
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("Gameplay", Gameplay);
        Engine.Register("Credits", Credits);
        SceneManager.LoadScene("Loading");
        // The load only sets the engine's pending scene; without this frame Scene stays null and
        // nothing is built.
        Engine.Run(Time.deltaTime);
    }

    // Presses the button of that name on the screen that is on, and runs the frame it takes.
    public static bool Click(string name)
    {
        var button = GameObject.Find(name);
        if (button == null || !buttons.TryGetValue(button, out Action press))
        {
            return false;
        }
        press();
        // A handler that calls LoadScene only queues it, so this frame is what switches the scene.
        Engine.Run(Time.deltaTime);
        return true;
    }

    public static bool Slide(float value)
    {
        var slider = GameObject.Find("Music Slider");
        // Runs no frame; the null check skips the call when the menu is not on.
        slider?.GetComponent<MusicSlider>().OnSliderChanged(value);
        return slider != null;
    }

    static void Loading()
    {
        var music = new GameObject("Menu Music") { tag = "Music" };
        music.AddComponent<AudioSource>();
        music.AddComponent<MainMenuMusic>();
        var bar = new GameObject("Bar");
        bar.transform.localScale = new Vector3(0, 1, 1);
        Add<LoadingBar>("Loading Bar").theBar = bar;
    }

    static void MainMenu()
    {
        Add<MenuRestartMusic>("Menu Restart Music");
        Button<PlayButton>("Play", play => play.SceneChanger("Gameplay"));
        Button<PlayButton>("Credits", credits => credits.SceneChanger("Credits"));
        Button<ExitScript>("Exit", exit => exit.exitGame());
        Add<TextMeshProUGUI>("Music Value");
        Add<MusicSlider>("Music Slider");
    }

    static void Gameplay()
    {
        Add<GameplayMusic>("Gameplay Music");
        // Plays on awake.
        var music = Add<AudioSource>("Game Music");
        music.Play();
        var camera = Add<Camera>("Main Camera");
        camera.orthographicSize = 5;
        camera.transform.position = new Vector3(0, 0, -10);
        var player = Sprite("Player");
        player.transform.position = new Vector3(0, -4, 0);
        var character = player.AddComponent<MainCharacterScript>();
        player.AddComponent<Boundaries>().MainCamera = camera;
        Add<TextMeshProUGUI>("Text (TMP)").gameObject.AddComponent<PointCounter>();
        Add<TextMeshProUGUI>("The Highscore").gameObject.AddComponent<HighScore>().thePoint = character;
        // A prefab, which the scene does not hold.
        var block = Sprite("Block");
        block.AddComponent<BlockSpawn>();
        // Kept out of Engine.Objects, so it gets no messages and Find misses it; Instantiate's
        // copies join the scene.
        Engine.Objects.Remove(block);
        var spawner = Add<DroppingBlocks>("Spawner");
        spawner.ObjectToSpawn = block;
        spawner.gameMusic = music.gameObject;
        Button<BackToMain>("Back", back => back.SceneChange("MainMenu"));
    }

    static void Credits()
    {
        Add<CreditsMusic>("Credits Music");
        Button<BackToMain>("Back", back => back.SceneChange("MainMenu"));
    }

    /// <summary>
    /// The GameObject constructor enters it into the scene, and AddComponent sends Awake at once.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static GameObject Sprite(string name)
    {
        var sprite = new GameObject(name);
        sprite.AddComponent<SpriteRenderer>().size = new Vector2(1, 1);
        // Matches the sprite, so two such boxes overlap when their centres are under 1 apart on
        // both axes, e.g. 0.9 * 2 = 1.8 < 1 + 1.
        sprite.AddComponent<Collider2D>().size = new Vector2(1, 1);
        return sprite;
    }

    static void Button<T>(string name, Action<T> onClick) where T : Component, new()
    {
        var script = Add<T>(name);
        buttons[script.gameObject] = () => onClick(script);
    }
}
