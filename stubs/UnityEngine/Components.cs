// A stand-in for the Unity engine (not Unity's code): rendering, animation, particles, sound,
// cameras and colliders. Nothing is drawn or heard: each keeps what the scripts set, so that the
// host can read it back.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    /// <summary>A blank placeholder picture with a name.</summary>
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Sprite(string name) { this.name = name; }
        /// <summary>
        /// The pivot and pixelsPerUnit are ignored, and the new sprite takes the texture's name.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite(texture.name) { texture = texture, rect = rect };
        }
    }

    public class Material : Object { }
    public struct CharacterInfo { }

    public class Font : Object
    {
        public CharacterInfo[] characterInfo;
    }
    public class AudioClip : Object { }

    /// <summary>Reads a local file as the engine's WWW does, at once; pictures give their size.</summary>
    public class WWW : YieldInstruction
    {
        public readonly byte[] bytes;
        public readonly Texture2D texture;
        /// <summary>
        /// Only local files are read, synchronously and in one step; any other URL is treated as a
        /// file path and gives empty bytes if that path does not exist. Unity's WWW downloads in
        /// the background. The texture carries only a size and a name, with no pixels.
        /// </summary>
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            while (path.StartsWith("//")) path = path.Substring(1);
            bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            int w, h;
            Measure(bytes, out w, out h);
            texture = new Texture2D(w, h) { name = Path.GetFileNameWithoutExtension(path) };
        }
        public bool isDone { get { return true; } }

        static void Measure(byte[] b, out int w, out int h)
        {
            w = h = 0;
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P')
            {
                w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
                h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
                return;
            }
            for (int i = 2; i + 8 < b.Length; i++)
                if (b[i] == 0xFF && (b[i + 1] == 0xC0 || b[i + 1] == 0xC2))
                {
                    h = b[i + 5] << 8 | b[i + 6];
                    w = b[i + 7] << 8 | b[i + 8];
                    return;
                }
        }
    }

    public class Renderer : Behaviour
    {
        public Material material;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
        public int fontSize;
    }

    /// <summary>Keeps the state last played and the values set.</summary>
    public class Animator : Behaviour
    {
        public string state = string.Empty;
        public float speed = 1;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// Only the state name is recorded; no transitions run and no parameter drives anything,
        /// unlike Unity's Animator.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
        public void SetBool(string boolName, bool value) { bools[boolName] = value; }
        public bool GetBool(string boolName) { bool v; return bools.TryGetValue(boolName, out v) && v; }
    }

    /// <summary>Counts the particles emitted.</summary>
    public class ParticleSystem : Component
    {
        public int emitted;
        public bool isPlaying;
        MainModule module = new MainModule();
        public MainModule main { get { return module; } }
        public void Emit(int count) { emitted += count; }
        public Color startColor { get { return module.startColor.color; } set { module.startColor = value; } }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public class MainModule
        {
            public MinMaxGradient startColor = new MinMaxGradient(Color.white);
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
    }

    /// <summary>Keeps the clip played, the volume and whether it plays; nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, mute;
        public bool isPlaying;
        public readonly List<string> played = new List<string>();
        /// <summary>
        /// isPlaying stays true until Stop, since no clip ever ends here. In Unity it turns false
        /// when a non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = clip != null; if (clip != null) played.Add(clip.name); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { if (c != null) played.Add(c.name); }
    }

    /// <summary>An orthographic camera; Camera.main is the first active one tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public bool orthographic = true;
        public float nearClipPlane = 0.3f;
        public Color backgroundColor = Color.black;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.Live())
                    if (go.activeInHierarchy && go.tag == "MainCamera")
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        /// <summary>
        /// This assumes an orthographic, unrotated camera: rotation and the orthographic flag are
        /// ignored. Unity honours both, including perspective projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 cam = transform.position;
            return new Vector3(cam.x + (p.x - Screen.width / 2f) * unit, cam.y + (p.y - Screen.height / 2f) * unit, cam.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 cam = transform.position;
            return new Vector3((w.x - cam.x) / unit + Screen.width / 2f, (w.y - cam.y) / unit + Screen.height / 2f, w.z - cam.z);
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }
}
