// Stand-in for the Unity engine's maths and for its components that only hold state (GUI, renderers,
// sound, particles): only what the game's scripts call. Nothing is drawn or heard.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        /// <summary>
        /// Any index other than 0 or 1 gives z here; Unity throws for an index outside 0 to 2.
        /// </summary>
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this / magnitude : this;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>Euler angles in degrees, turned z, then x, then y, as Unity does.</summary>
    public struct Quaternion
    {
        public float x, y, z, w;
        Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        static Quaternion Axis(double degrees, int axis)
        {
            float s = (float)Math.Sin(degrees * Math.PI / 360);
            return new Quaternion(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, (float)Math.Cos(degrees * Math.PI / 360));
        }

        public static Quaternion Euler(Vector3 e) => Axis(e.y, 1) * Axis(e.x, 0) * Axis(e.z, 2);
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public Vector3 eulerAngles
        {
            get
            {
                double ax = Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
                double ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                double az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
        public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        public override string ToString() => $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})";
    }

    /// <summary>A blank placeholder: a name and a size.</summary>
    public class Texture
    {
        public string name;
        public int width, height;
        public Texture(string name, int width, int height)
        {
            this.name = name;
            this.width = width;
            this.height = height;
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        /// <summary>
        /// GetScreenRect ignores the transform's scale here; in Unity the scale adds that fraction
        /// of the screen to the rect's size.
        /// </summary>
        public Rect pixelInset;

        /// <summary>Its viewport position on the screen, plus the inset.</summary>
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    /// <summary>Silent: it plays for the clip's length.</summary>
    public class AudioSource : Behaviour
    {
        public float length = 1;
        float _end = -1;
        public bool isPlaying => Time.time < _end;
        public void Play() => _end = Time.time + length;
    }

    /// <summary>Counts the particles emitted, a burst of ten a call.</summary>
    public class ParticleEmitter : Component
    {
        public int particleCount;
        /// <summary>
        /// Unity's legacy emitter releases a random count between its minimum and maximum emission
        /// on each call, and its particles die off; here the count only grows, by ten a call.
        /// </summary>
        public void Emit() => particleCount += 10;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
