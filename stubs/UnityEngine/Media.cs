// Stand-in for the Unity engine (not Unity): textures, sprites, PNG files, colors and small maths, written from the
// game scripts' calls. No pixels are decoded: a texture keeps the PNG it was loaded from, or is blank.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }

    public sealed class Texture2D : Object
    {
        internal byte[] png;
        public int width { get; internal set; }
        public int height { get; internal set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Gives back the loaded bytes or a transparent image, unlike Unity, which encodes the
        /// texture's current pixels.
        /// </summary>
        public byte[] EncodeToPNG() => png ?? Png.Blank(width, height);
    }

    public static class ImageConversion
    {
        // Takes the size from the PNG header; the texture keeps the bytes.
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            // Only PNG is recognised; JPG data, which Unity also loads, gives false and leaves the
            // texture as it was.
            if (!Png.Size(data, out int w, out int h)) return false;
            tex.width = w;
            tex.height = h;
            tex.png = data;
            return true;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// rect and pivot are ignored: the sprite shows no region and keeps just the texture and
        /// its name.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, name = texture.name };
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Color : IEquatable<Color>
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public static Color blue => new Color(0, 0, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static Color green => new Color(0, 1, 0);
        public static Color magenta => new Color(1, 0, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f);

        public bool Equals(Color o) => r == o.r && g == o.g && b == o.b && a == o.a;
        public override bool Equals(object o) => o is Color c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
        /// <summary>
        /// Exact comparison, whereas Unity's Color == treats nearly equal colors as equal.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.Equals(y);
        public static bool operator !=(Color x, Color y) => !x.Equals(y);
        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
        public static int Min(int a, int b) => a < b ? a : b;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        /// <summary>
        /// A seed gives System.Random's sequence, not the values Unity's generator gives for the
        /// same seed.
        /// </summary>
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive itself is never returned, though Unity's float
        /// Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
    }

    // There is no renderer: the screenshot is a blank PNG of a phone screen's size.
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) =>
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), Png.Blank(720, 1280));
    }

    static class Png
    {
        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        internal static bool Size(byte[] data, out int width, out int height)
        {
            width = height = 0;
            if (data == null || data.Length < 24 || !data.AsSpan(0, 8).SequenceEqual(Signature) || Encoding.ASCII.GetString(data, 12, 4) != "IHDR") return false;
            width = BigEndian(data, 16);
            height = BigEndian(data, 20);
            return true;
        }

        static int BigEndian(byte[] d, int i) => (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3];

        // A fully transparent RGBA image.
        internal static byte[] Blank(int width, int height)
        {
            var ms = new MemoryStream();
            ms.Write(Signature);
            var ihdr = new byte[13];
            Put(ihdr, 0, width);
            Put(ihdr, 4, height);
            ihdr[8] = 8;  // bit depth
            ihdr[9] = 6;  // RGBA
            Chunk(ms, "IHDR", ihdr);
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + 4 * width];   // filter byte 0, then zero pixels
                for (int y = 0; y < height; y++) z.Write(row);
            }
            Chunk(ms, "IDAT", raw.ToArray());
            Chunk(ms, "IEND", Array.Empty<byte>());
            return ms.ToArray();
        }

        static void Put(byte[] d, int i, int v) { d[i] = (byte)(v >> 24); d[i + 1] = (byte)(v >> 16); d[i + 2] = (byte)(v >> 8); d[i + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4];
            Put(len, 0, data.Length);
            s.Write(len);
            var body = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
            data.CopyTo(body, 4);
            s.Write(body);
            var crc = new byte[4];
            Put(crc, 0, (int)Crc32(body));
            s.Write(crc);
        }

        static uint[] table;

        static uint Crc32(byte[] data)
        {
            if (table == null)
            {
                table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
            }
            uint crc = 0xFFFFFFFFu;
            foreach (var b in data) crc = table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }
    }
}
