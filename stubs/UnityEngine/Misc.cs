// Stand-in for the Unity engine (UnityEngine): attributes, assets, Renderer, Camera, colliders, AudioSource, blank PNG output.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public enum TextureFormat
    {
        ARGB32 = 5,
        RGB24 = 3,
        RGBA32 = 4
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        /// <summary>
        /// Does nothing here, whereas Unity copies pixels from the active render target into the
        /// texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            // Always gives an all-black image of the texture's size, whereas Unity encodes the
            // texture's own pixels.
            return Png.Blank(width, height);
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public static RenderTexture active { get; set; }
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        bool ownMaterial;

        // As in Unity, the first use gives this renderer its own copy of the material.
        public Material material
        {
            get
            {
                if (m_Material != null && !ownMaterial)
                {
                    m_Material = Instantiate(m_Material);
                    ownMaterial = true;
                }
                return m_Material;
            }
            set
            {
                m_Material = value;
                ownMaterial = false;
            }
        }
    }

    public sealed class Camera : Behaviour
    {
        [field: SerializeField] public RenderTexture targetTexture { get; set; }

        /// <summary>
        /// Draws nothing here, whereas Unity renders the camera's view.
        /// </summary>
        public void Render()
        {
        }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename, int superSize = 1)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(filename));
            Directory.CreateDirectory(folder);
            // The file is written at once and is all black, whereas Unity writes the rendered
            // screen once the frame ends.
            File.WriteAllBytes(filename, Png.Blank(Screen.width * superSize, Screen.height * superSize));
        }
    }

    public class Collider : Component
    {
        [field: SerializeField] public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();

        [field: SerializeField] public AudioClip clip { get; set; }
        [field: SerializeField] public float volume { get; set; } = 1f;
        [field: SerializeField] public bool mute { get; set; }
        [field: SerializeField] public bool loop { get; set; }
        [field: SerializeField] public float pitch { get; set; } = 1f;
        public void Play()
        {
            if (clip != null && !mute) played.Add(clip);
        }

        public void PlayDelayed(float delay)
        {
            // The delay is ignored and the clip plays at once, whereas Unity starts it after that
            // many seconds.
            Play();
        }
    }

    // A valid all-black 8-bit RGB PNG.
    internal static class Png
    {
        internal static byte[] Blank(int width, int height)
        {
            var output = new MemoryStream();
            new ImageWriter().WritePng(new byte[width * height * 3], width, height, ColorComponents.RedGreenBlue, output);
            return output.ToArray();
        }
    }
}
