/*
 * Registers the game's levels with Application in build order, each as a name and a builder that
 * makes its objects, attaches the game's scripts and fills their public fields. A builder runs
 * only when Frame loads its level, after the scene is cleared, so every load starts from fresh
 * objects. The helpers fix the layout: GUI positions and sizes are fractions of the screen, each
 * button gets a GUITexture, default and Selected textures named after it, an AudioSource and a
 * press clip, and prefabs stay out of the scene to be copied.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part: the scenes in build order, built from the game's scripts with their public
/// fields set as the inspector would, and blank placeholder textures and clips.
/// </summary>
public static class Scenes
{
    public static void Add()
    {
        // The order sets the indices for LoadLevel(int): StartScene 0, Scene1 1, ScoreScene 2,
        // highscores 3, controls 4, MenuScene 5, LookScene 6; clearing first keeps repeated calls
        // from adding duplicates.
        Application.levels.Clear();
        Application.levels.Add(("StartScene", StartScene));
        Application.levels.Add(("Scene1", Scene1));
        Application.levels.Add(("ScoreScene", ScoreScene));
        Application.levels.Add(("highscores", Highscores));
        Application.levels.Add(("controls", () => Button("backButton", 0.5f, 0.15f)));
        Application.levels.Add(("MenuScene", () => Make("GUIMenu").AddComponent<GUIMenu>()));
        Application.levels.Add(("LookScene", LookScene));
    }

    static void StartScene()
    {
        Button("startButton", 0.5f, 0.75f);
        Button("highscoresButton", 0.5f, 0.6f);
        Button("controlsButton", 0.5f, 0.45f);
        Button("quitButton", 0.5f, 0.3f);
        GameObject yes = Button("yesButton", 0.35f, 0.21f);
        GameObject no = Button("noButton", 0.65f, 0.21f);
        GameObject box = Make("quitBox");
        box.AddComponent<quitBox>();
        // The parent setter keeps world positions and the box sits at the origin, so yes and no
        // stay at (0.35, 0.21) and (0.65, 0.21); as children they are active only while quitBox
        // is.
        yes.transform.parent = no.transform.parent = box.transform;
        Make("loadingScreen").AddComponent<loadingScreen>().loadingScreenTex = new Texture2D { name = "loading" };
    }

    static void Scene1()
    {
        // Platform, wall and pickup are prefabs for the level generators to copy; each collider is
        // a box the size of its scale, so the platform is 2.5 wide, 1 high and 10 long.
        GameObject platform = Prefab("platform", 0, 0, 0);
        platform.transform.localScale = new Vector3(2.5f, 1, 10);
        platform.AddComponent<Collider>();
        GameObject wall = Prefab("wall", 0, 3, 20);
        wall.tag = "wall";
        wall.AddComponent<Collider>();
        wall.AddComponent<PlayerDistanceFromWall>();
        GameObject pickup = Prefab("pickup", 0, 1.5f, 20);
        pickup.tag = "collectable";
        pickup.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        pickup.AddComponent<Collider>();
        CollectableScript collectable = pickup.AddComponent<CollectableScript>();
        collectable.collectableLight = pickup.AddComponent<Light>();
        // Both fields point into the pickup itself, so Instantiate remaps them to each copy's own
        // light and object.
        collectable.collectable = pickup;

        GameObject musicButton = Make("musicButton", 0.95f, 0.93f);
        musicButton.transform.localScale = new Vector3(0.08f, 0.1f, 1);
        GameObject player = Make("Player", 2.5f, 2, 0);
        player.AddComponent<CharacterController>();
        PlayerScript script = player.AddComponent<PlayerScript>();
        script.actualSpeed = 10;
        script.jumpSpeed = 8;
        script.gravity = 20;
        script.scoreGUI = Make("score", 0.05f, 0.95f).AddComponent<GUIText>();
        script.musicGUIButton = musicButton.AddComponent<GUITexture>();
        script.player = player;
        // Read after the player is placed, so the spawn point is (2.5, 2, 0).
        script.spawnPoint = player.transform.position;
        script.playerLight = player.AddComponent<Light>();
        script.playerLight.intensity = 1;

        GameObject music = Make("Music");
        RandomMusicGenerator generator = music.AddComponent<RandomMusicGenerator>();
        // Clip makes seconds × 44100 samples at 44100 Hz and Create divides back, so these clips
        // last 3, 4 and 5 s (3 s is 132300 samples).
        generator.sounds = new[] { Clip("track1", 3), Clip("track2", 4), Clip("track3", 5) };
        generator.source1 = music.AddComponent<AudioSource>();
        generator.source2 = music.AddComponent<AudioSource>();
        generator.source3 = music.AddComponent<AudioSource>();
        generator.muted = new Texture2D { name = "muted" };
        generator.unmuted = new Texture2D { name = "unmuted" };
        // The same GUITexture as the player script's, so both work on one button.
        generator.musicGUIButton = script.musicGUIButton;

        Make("Walls");
        Make("Platforms");
        Make("Collectables");
        RandomLevelGenerator level = Make("RandomLevelGenerator", 1.25f).AddComponent<RandomLevelGenerator>();
        level.recycleOffset = 15;
        level.platformPrefab = platform.transform;
        level.wallPrefab = wall.transform;
        level.collectablePrefab = pickup.transform;
        level.zDistanceBetweenWalls = 30;
        level.wallDistanceValues = new List<int>();
        RandomLevelGenerator2 level2 = Make("RandomLevelGenerator2").AddComponent<RandomLevelGenerator2>();
        level2.recycleOffsetR = 15;
        level2.platformPrefabR = platform.transform;
        level2.wallPrefabR = wall.transform;
        level2.zDistanceBetweenWallsR = 30;
        level2.xDistanceBetweenPlatformsR = 3.75f;
        Make("GameController").AddComponent<GameController>();
        Make("writeToFile").AddComponent<writeToFile>();
    }

    static void ScoreScene()
    {
        DisplayEndScore end = Make("DisplayEndScore").AddComponent<DisplayEndScore>();
        end.score = Make("score", 0.5f, 0.6f).AddComponent<GUIText>();
        end.newHighscore = Make("newHighscore", 0.5f, 0.5f).AddComponent<GUIText>();
        Button("playAgainButton", 0.5f, 0.3f);
        Button("backButton", 0.5f, 0.15f);
    }

    static void Highscores()
    {
        DisplayHighscores table = Make("DisplayHighscores").AddComponent<DisplayHighscores>();
        table.score1Text = Make("score1", 0.5f, 0.7f).AddComponent<GUIText>();
        table.score2Text = Make("score2", 0.5f, 0.6f).AddComponent<GUIText>();
        table.score3Text = Make("score3", 0.5f, 0.5f).AddComponent<GUIText>();
        Button("backButton", 0.5f, 0.15f);
    }

    static void LookScene()
    {
        GameObject panel = Make("panel", 0, 0, 5);
        panel.transform.localScale = new Vector3(4, 3, 0.2f);
        panel.AddComponent<Renderer>();
        panel.AddComponent<Collider>().isTrigger = true;
        DetectWhereLooking look = panel.AddComponent<DetectWhereLooking>();
        look.lookHere = new Texture2D { name = "lookHere" };
        look.pressToBegin = new Texture2D { name = "pressToBegin" };
        // The 0.1 cube starts outside the 4 by 3 panel: in x, |10 − 0| = 10 is not below (4 + 0.1)
        // / 2 = 2.05. A host "look 1 1" puts it inside, as 1 < 2.05 in x, 1 < 1.55 in y and the z
        // values are equal, so the pair enters.
        GameObject detector = Make("LookDetector", 10, 10, 5);
        detector.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        detector.AddComponent<Collider>().isTrigger = true;
    }

    /// <summary>
    /// The object joins the scene at once; with no parent, its local position is its world
    /// position.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Prefab(string name, float x, float y, float z)
    {
        GameObject o = GameObject.Prefab(name);
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Button(string name, float x, float y)
    {
        GameObject o = Make(name, x, y);
        // A button is 0.3 by 0.1 of the screen, centred on its position.
        o.transform.localScale = new Vector3(0.3f, 0.1f, 1);
        buttonSelected button = o.AddComponent<buttonSelected>();
        button.button = o.AddComponent<GUITexture>();
        button.buttonDefaultTex = new Texture2D { name = name };
        button.buttonSelectedTex = new Texture2D { name = name + "Selected" };
        button.audioSource = o.AddComponent<AudioSource>();
        button.buttonPressSound = Clip("press", 0.5f);
        return o;
    }

    static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 2, 44100, false);
    }
}
