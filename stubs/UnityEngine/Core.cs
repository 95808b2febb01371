// Stand-in for Unity's engine (not Unity itself): application, time, input, screen, camera, log,
// resources and downloads, as DESIGN.md in ../shared describes them.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public static class Application
    {
        public static string productName = "";
        public static string bundleIdentifier = "";
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentData")).FullName;

        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the start of the next frame.</summary>
        public static void LoadLevel(string name) => Engine.Load(Engine.IndexOf(name));

        public static void LoadLevel(int index) => Engine.Load(index);

        /// <summary>
        /// This prints the URL, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Time
    {
        /// <summary>
        /// This is fixed at one sixtieth of a second, while Unity measures the real length of each
        /// frame.
        /// </summary>
        public static float deltaTime => 1f / 60;

        public static float time => Engine.frame / 60f;
    }

    public enum KeyCode { Escape, Mouse0 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyUp(KeyCode key) => released.Contains(key);

        /// <summary>The host holds a key down until it lets it go with Release.</summary>
        public static void Hold(KeyCode key) => held.Add(key);

        public static void Release(KeyCode key)
        {
            if (held.Remove(key))
                released.Add(key);
        }

        internal static void EndFrame() => released.Clear();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>max is exclusive.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Screen
    {
        public const int width = 480, height = 800;
    }

    /// <summary>Orthographic, 100 pixels a world unit, centred on the screen.</summary>
    public class Camera : Component
    {
        /// <summary>
        /// This is the first live Camera of any tag, while Unity returns the enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => Engine.FindAll<Camera>().FirstOrDefault();

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - Screen.width / 2f) / 100, (p.y - Screen.height / 2f) / 100, p.z);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public class Texture2D : Object
    {
        readonly byte[] png;

        /// <summary>Width and height are read from the PNG header.</summary>
        internal Texture2D(byte[] png)
        {
            this.png = png;
            if (png.Length >= 24)
            {
                width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
                height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
            }
        }

        public int width { get; }

        public int height { get; }

        public byte[] EncodeToPNG() => png;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }

        public Rect rect { get; internal set; }

        /// <summary>
        /// Pivot and pixelsPerUnit are ignored here, while Unity keeps them on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, rect = rect };
    }

    /// <summary>Reads src/Resources as copied beside the program; paths ignore case.</summary>
    public static class Resources
    {
        static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type type)
        {
            foreach (string file in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
            {
                string asset = Path.ChangeExtension(Path.GetRelativePath(folder, file), null).Replace('\\', '/');
                if (!asset.Equals(path, StringComparison.OrdinalIgnoreCase))
                    continue;
                Object loaded = Path.GetExtension(file).ToLowerInvariant() switch
                {
                    ".txt" => new TextAsset(File.ReadAllText(file)),
                    ".png" => new Sprite { texture = new Texture2D(File.ReadAllBytes(file)), name = Path.GetFileNameWithoutExtension(file) },
                    _ => null
                };
                if (type.IsInstanceOfType(loaded))
                    return loaded;
            }
            return null;
        }
    }

    /// <summary>Reads the bytes behind a file: or http(s): URL when made.</summary>
    public class WWW
    {
        readonly byte[] bytes = Array.Empty<byte>();

        /// <summary>Null unless the download failed; the texture is then empty.</summary>
        public string error { get; }

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                // This blocks until the bytes arrive, while Unity's WWW downloads in the
                // background and reports progress through isDone.
                bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : new HttpClient().GetByteArrayAsync(uri).Result;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public Texture2D texture => new Texture2D(bytes);
    }
}
