/*
 * Runs the game headless: after loading a starting scene it reads one command per line from
 * standard input, runs the frames each command asks for with input set before every frame, and
 * prints what is visible after each command. Run invokes the command's callback just before
 * Application.Frame, which clears the input when it ends, so each frame sees only what its
 * callback set. The loop stops at end of input or once the game quits, then calls Quit so
 * PlayerPrefs are saved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: starts the first scene, runs the frames that each typed input line asks for
/// and prints what the screen would show.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "StartScene");
        Console.Write(Print());
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
            Console.Write(Print());
        }
        Application.Quit();
    }

    public static void Start(string scene)
    {
        // Rebuilding the level list and resetting quit lets Start begin again after an earlier run
        // ended.
        Scenes.Add();
        Application.quit = false;
        Application.LoadLevel(scene);
        // This one frame builds the scene and starts its scripts, so the first print already shows
        // it.
        Run(1);
    }

    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#"))
        {
            return;
        }
        // Every word after the command is parsed as a number, and words that fail give 0: "key
        // space 3" gives n = {0, 3}, so the frame count is n[1].
        float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
        switch (w[0])
        {
            case "wait":
                Run((int)n[0]);
                break;
            case "key":
                // The key is held in every frame but pressed only in the first, so GetKeyDown is
                // true just once.
                Run((int)n[1], i => Hold(w[1], i == 0));
                break;
            case "click":
                Run(2, i => Mouse(n[0], n[1], i == 0));
                break;
            case "touch":
                // Held for n[2] frames, then one release frame: "touch 100 50 2" runs 3 frames,
                // down with a touch in frames 0 and 1, then released with no touch in frame 2.
                Run((int)n[2] + 1, i =>
                {
                    Mouse(n[0], n[1], i < n[2]);
                    Input.touch = i < n[2] ? new Touch { position = new Vector2(n[0], n[1]) } : (Touch?)null;
                });
                break;
            case "axis":
                Run((int)n[2], i => Input.axes[w[1]] = n[1]);
                break;
            case "button":
                Run(1, i => Input.pressed.Add(w[1]));
                break;
            case "look":
                Transform gaze = GameObject.Find("LookDetector").transform;
                gaze.position = new Vector3(n[0], n[1], gaze.position.z);
                Run(2);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static void Hold(string key, bool first)
    {
        Input.held.Add(key);
        if (first)
        {
            Input.pressed.Add(key);
        }
    }

    static void Mouse(float x, float y, bool down)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = down;
        // A frame that is not down counts as a release, which is what GUI.Button and
        // GetMouseButtonUp take as a click.
        Input.mouseReleased = !down;
    }

    static void Run(int frames, Action<int> input = null)
    {
        for (int i = 0; i < frames && !Application.quit; i++)
        {
            input?.Invoke(i);
            Application.Frame();
        }
    }

    public static string Print()
    {
        var screen = new StringBuilder("== " + Application.loadedLevelName + ", frame " + Application.frameCount + "\n");
        // Active objects in scene order, showing their GUI text, textures, lights, playing audio
        // and character positions; objects with none of these are left out.
        foreach (GameObject o in GameObject.scene.Where(o => o.activeInHierarchy))
        {
            var shows = new List<string>();
            foreach (Component c in o.components)
            {
                switch (c)
                {
                    case GUIText t:
                        shows.Add("text \"" + t.text + "\"");
                        break;
                    case GUITexture t:
                        shows.Add("texture " + t.texture?.name + " " + t.GetScreenRect());
                        break;
                    case Renderer r:
                        shows.Add("texture " + r.material.mainTexture?.name);
                        break;
                    case Light l:
                        shows.Add("light " + l.intensity.ToString("0.00"));
                        break;
                    case AudioSource a when a.isPlaying:
                        shows.Add("playing " + a.clip.name + " at " + a.time.ToString("0.00") + " s");
                        break;
                    case CharacterController p:
                        shows.Add("at " + p.transform.position);
                        break;
                }
            }
            if (shows.Count > 0)
            {
                screen.AppendLine("  " + o.name + ": " + string.Join(", ", shows));
            }
        }
        foreach (string drawn in GUI.drawn)
        {
            screen.AppendLine("  GUI " + drawn);
        }
        return screen.ToString();
    }
}
