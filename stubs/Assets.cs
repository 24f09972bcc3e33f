// Stand-in for the Unity engine (Unity cannot be had here): assets read from JSON files in
// Resources/ beside the program, and PlayerPrefs kept in a file in the working directory.
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        // One key naming an asset type gives that asset; otherwise the file is a prefab: a
        // GameObject outside the scene with a component for each key and its tag under "tag".
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            var name = Path.GetFileName(path);
            var prefab = new GameObject(name, false);
            foreach (var entry in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
            {
                if (entry.Name == "tag")
                {
                    prefab.tag = entry.Value.GetString();
                    continue;
                }
                var type = typeof(Object).Assembly.GetTypes().First(t => t.Name == entry.Name);
                var value = (Object)entry.Value.Deserialize(type, options);
                if (value is Component component)
                {
                    prefab.Attach(component);
                }
                else
                {
                    value.name = name;
                    return value;
                }
            }
            return prefab;
        }
    }

    public static class PlayerPrefs
    {
        const string FILE = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FILE)
                        ? File.ReadAllLines(FILE).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FILE, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FILE);
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public List<string> sprites = new List<string>();

        public Sprite GetSprite(string name)
        {
            return sprites.Contains(name) ? new Sprite { name = name } : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
}
