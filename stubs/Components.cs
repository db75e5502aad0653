// Stand-in for the Unity engine: physics queries, rendering, camera, animation and audio components,
// logging, application, player preferences and the Inspector attributes that src/ uses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // A plain Collider is a unit box scaled by its transform, unrotated; a SphereCollider is a sphere.
    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool isTrigger;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }

        internal virtual float? Hit(Ray ray)
        {
            Vector3 half = Vector3.Scale(transform.lossyScale, new Vector3(0.5f, 0.5f, 0.5f)), centre = transform.position;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x - centre.x, ray.origin.y - centre.y, ray.origin.z - centre.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-7f)
                {
                    if (Math.Abs(o[i]) > h[i]) return null;
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray that starts inside a collider does not hit it, as in Unity.
            return near > far || near < 0 ? (float?)null : near;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override float? Hit(Ray ray)
        {
            Vector3 scale = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
            Vector3 offset = ray.origin - transform.position;
            float b = Vector3.Dot(offset, ray.direction), c = Vector3.Dot(offset, offset) - r * r;
            float disc = b * b - c;
            if (disc < 0) return null;
            float root = (float)Math.Sqrt(disc);
            return -b - root < 0 ? (float?)null : -b - root;
        }
    }

    public class Collision { }

    public struct Ray
    {
        Vector3 dir;
        public Vector3 origin;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }

        public Vector3 direction { get => dir; set => dir = value.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        // The nearest active, enabled collider that the ray meets within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = float.PositiveInfinity;
            foreach (Collider c in Engine.Active().SelectMany(g => g.components.OfType<Collider>()))
            {
                float? distance = c.enabled ? c.Hit(ray) : null;
                if (distance is float d && d <= maxDistance && d < best)
                {
                    best = d;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7;
        public Vector3 angularVelocity;

        public Vector3 position { get => transform.position; set => transform.position = value; }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            // Only VelocityChange adds to angularVelocity in this stub; Unity applies the other
            // force modes too.
            if (mode != ForceMode.VelocityChange) return;
            angularVelocity = angularVelocity + transform.rotation * torque;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        bool ownMaterial;

        // The first read gives this renderer its own copy of its material, as in Unity.
        public Material material
        {
            get
            {
                if (!ownMaterial && m_Material != null)
                {
                    m_Material = m_Material.Copy();
                    ownMaterial = true;
                }
                return m_Material;
            }
            set { m_Material = value; ownMaterial = false; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public Color color = Color.white;

        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out float value) ? value : 0;

        internal Material Copy()
        {
            var copy = new Material { name = name, color = color };
            foreach (KeyValuePair<int, float> pair in floats) copy.floats[pair.Key] = pair.Value;
            return copy;
        }
    }

    public static class Shader
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Camera : Behaviour
    {
        // The first active, enabled camera tagged "MainCamera".
        public static Camera main => Engine.Active().Where(g => g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// Returns the point unchanged in this stub, unlike Unity, which converts screen pixels
        /// through the camera's projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public bool isPlaying { get; private set; }

        // What PlayOneShot was asked to play, for the host to read.
        public List<(AudioClip clip, float volume)> oneShots { get; } = new List<(AudioClip, float)>();

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
        /// <summary>
        /// Only records the clip and volume in this stub; Unity plays the sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => oneShots.Add((clip, volumeScale));
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine($"Exception: {exception.GetType().Name}: {exception.Message} {exception.StackTrace?.Split('\n').FirstOrDefault()?.Trim()}");
        /// <summary>
        /// Draws nothing in this stub; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Application
    {
        // Set by Quit, for the host to read.
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// Only sets a flag in this stub; Unity closes the built player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        /// <summary>
        /// Values stay in memory and Engine.Reset clears them, unlike Unity, which keeps them
        /// between runs.
        /// </summary>
        public static void SetInt(string key, int value) => values[key] = value;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute { }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }
}
