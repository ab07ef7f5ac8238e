// Stand-in for Unity's engine (not Unity's code): the components, GUI and physics queries the
// game's scripts use. Physics is not simulated: bodies and wheels keep the values they are given,
// and trigger and collision messages come from the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing is played. isPlaying becomes true whenever a clip is set and stays true until
        /// Stop, whereas in Unity it turns false once a clip that does not loop has finished.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// The body is empty in this stub, so nothing sounds; Unity plays the clip once over
        /// whatever the source is already playing.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot) { }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger { get; private set; }
        public void SetTrigger(string name) => lastTrigger = name;
    }

    public class Light : Behaviour { }

    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        public bool isKinematic;
    }

    public class Collider : Component { }

    public struct WheelFrictionCurve
    {
        public float stiffness { get; set; }
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm, radius = 0.5f, suspensionDistance = 0.3f;
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    public class Collision
    {
        public Collision(GameObject other, params ContactPoint[] contacts) { gameObject = other; this.contacts = contacts; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public ContactPoint[] contacts { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
    }

    public static class Physics
    {
        /// <summary>Tests the ray against the active colliders as boxes: centre the position, size the
        /// scale. As in Unity, a box that holds the ray's start is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            Vector3 d = direction.normalized;
            foreach (Collider c in Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()))
            {
                // Every collider counts as a box aligned with the world axes, whatever the
                // object's rotation. Unity instead tests each collider's own shape as its
                // transform turns it.
                Vector3 centre = c.transform.position, half = c.transform.lossyScale * 0.5f;
                float[] o = { origin.x - centre.x, origin.y - centre.y, origin.z - centre.z }, dir = { d.x, d.y, d.z };
                float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
                if (Enumerable.Range(0, 3).All(i => Math.Abs(o[i]) <= h[i])) continue;
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-8f) { if (Math.Abs(o[i]) > h[i]) near = far + 1; continue; }
                    float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near <= best)
                {
                    best = near;
                    hitInfo = new RaycastHit { point = origin + d * near, collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.MaxValue);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A ray from the camera through the screen point, by its rotation and field of view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            // This always gives a perspective ray and never uses orthographicSize, while Unity
            // casts parallel rays from an orthographic camera.
            float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var local = new Vector3((position.x / pixelWidth * 2 - 1) * tan * pixelWidth / pixelHeight, (position.y / pixelHeight * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    /// <summary>A flat texture on the screen: transform.position (0..1 of the screen) in pixels plus pixelInset.</summary>
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }

        public bool HitTest(Vector3 screenPosition) => isActiveAndEnabled && GetScreenRect().Contains(screenPosition);
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    /// <summary>Immediate-mode GUI: keeps what the last OnGUI pass drew so the host can print it.</summary>
    public static class GUI
    {
        static readonly GUISkin defaultSkin = new GUISkin();
        static GUISkin current = defaultSkin;
        public static readonly List<string> drawn = new List<string>();
        public static Color color = Color.white;

        public static GUISkin skin { get => current; set => current = value ?? defaultSkin; }

        internal static void Reset() => drawn.Clear();

        /// <summary>
        /// Nothing is rendered here; the call only appends a line to drawn. Unity draws the text
        /// with the skin's label style.
        /// </summary>
        public static void Label(Rect position, string text) => drawn.Add($"label \"{text}\" at {position} size {skin.label.fontSize}");
        public static void DrawTexture(Rect position, Texture image) => drawn.Add($"texture {image?.name} at {position}");
    }
}
