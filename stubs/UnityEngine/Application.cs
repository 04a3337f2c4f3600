// Stand-in for the Unity engine: the scenes in build order, the frame, and PlayerPrefs in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The host's scenes in build order: each a name and the builder of its objects.</summary>
        public static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        public static int loadedLevel;
        public static bool quit;
        public static int frameCount;
        static int? levelToLoad;

        public static string loadedLevelName
        {
            get { return levels[loadedLevel].name; }
        }

        public static bool isLoadingLevel
        {
            get { return levelToLoad != null; }
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(levels.FindIndex(l => l.name == name));
        }

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }

        /// <summary>
        /// Quit saves PlayerPrefs and only raises the flag that the host loop checks, where Unity
        /// closes the player.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            quit = true;
        }

        /// <summary>The host's call: runs one frame.</summary>
        public static void Frame()
        {
            if (levelToLoad is int index)
            {
                levelToLoad = null;
                GameObject.scene.Clear();
                Collider.Reset();
                loadedLevel = index;
                levels[index].build();
            }
            frameCount++;
            Time.time += Time.deltaTime;
            for (int i = 0; i < GameObject.scene.Count; i++)
            {
                foreach (MonoBehaviour script in Scripts(GameObject.scene[i]).Where(s => !s.started).ToList())
                {
                    script.started = true;
                    script.SendMessage("Start");
                }
            }
            Send("Update");
            Collider.Triggers();
            foreach (GameObject o in GameObject.scene.Where(o => o.activeInHierarchy))
            {
                foreach (AudioSource source in o.components.OfType<AudioSource>())
                {
                    source.Advance();
                }
            }
            // OnGUI runs in two passes, input then repaint, where Unity also sends a layout pass
            // and one call per event.
            GUI.repaint = false;
            GUI.matrix = Matrix4x4.identity;
            Send("OnGUI");
            GUI.repaint = true;
            GUI.drawn.Clear();
            GUI.matrix = Matrix4x4.identity;
            Send("OnGUI");
            Input.ClearFrame();
        }

        static void Send(string message)
        {
            foreach (GameObject o in GameObject.scene.ToList())
            {
                Send(o, message);
            }
        }

        internal static void Send(GameObject o, string message, params object[] args)
        {
            foreach (MonoBehaviour script in Scripts(o).ToList())
            {
                script.SendMessage(message, args);
            }
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject o)
        {
            return o.activeInHierarchy ? o.components.OfType<MonoBehaviour>() : Enumerable.Empty<MonoBehaviour>();
        }
    }

    /// <summary>
    /// Only int values are kept, as key=value lines in a text file in the working directory, unlike
    /// Unity, which also stores floats and strings in a platform store.
    /// </summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
