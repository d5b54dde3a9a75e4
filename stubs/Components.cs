// Stand-in for the Unity 4 built-in components and assets (UnityEngine): rendering, a plain rigidbody
// step, box raycasts, collisions, animation, audio, the camera and immediate-mode GUI. GUI.Click and
// GUI.drawn are host API.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        /// <summary>
        /// Only the name "_Color" changes anything in this stub, and other property names are
        /// ignored; Unity sets whichever named colour property the material's shader has.
        /// </summary>
        public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
        internal Material Copy() { return (Material)MemberwiseClone(); }
    }

    public class Renderer : Component
    {
        Material own;
        public bool enabled = true;
        /// <summary>One material per renderer, made on first use.</summary>
        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
        internal override void Cloned() { own = own?.Copy(); }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        /// <summary>
        /// Both widths are ignored in this stub; Unity sets the line's width at its start and end.
        /// </summary>
        public void SetWidth(float start, float end) { }
        public void SetVertexCount(int count) { Array.Resize(ref points, count); }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];
        public Vector3[] vertices { get { return (Vector3[])points.Clone(); } set { points = (Vector3[])value.Clone(); } }
        /// <summary>
        /// Both recalculations do nothing in this stub; Unity recomputes the mesh's normals and
        /// bounds from its vertices.
        /// </summary>
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class ParticleSystem : Component { }

    public class HingeJoint : Component
    {
        public Rigidbody connectedBody;
    }

    /// <summary>Integrated each step: forces over mass, gravity, drag; position and rotation follow.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool useGravity = true;
        Vector3 force, torque, spin;

        public void AddForce(Vector3 f) { force += f; }
        public void AddRelativeForce(Vector3 f) { force += transform.rotation * f; }
        public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
        public void AddTorque(Vector3 t) { torque += t; }
        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }
        /// <summary>
        /// Does nothing here, because Step runs every live body each frame and bodies never sleep;
        /// in Unity it wakes a sleeping rigidbody.
        /// </summary>
        public void WakeUp() { }

        internal void Step(float dt)
        {
            velocity += (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            velocity *= Mathf.Clamp01(1 - drag * dt);
            transform.position += velocity * dt;
            spin += torque / mass * dt;
            spin *= Mathf.Clamp01(1 - angularDrag * dt);
            float degrees = spin.magnitude * dt * 180 / Mathf.PI;
            if (degrees > 0) transform.rotation = Quaternion.Axis(spin.normalized, degrees) * transform.rotation;
            force = torque = Vector3.zero;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>Tests the ray against the box of this transform; a box holding the origin is skipped.</summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            if (!enabled) return false;
            Vector3 c = transform.position, s = transform.lossyScale;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { c.x - Math.Abs(s.x) / 2, c.y - Math.Abs(s.y) / 2, c.z - Math.Abs(s.z) / 2 };
            float[] hi = { c.x + Math.Abs(s.x) / 2, c.y + Math.Abs(s.y) / 2, c.z + Math.Abs(s.z) / 2 };
            bool inside = true;
            float near = 0, far = distance;
            for (int i = 0; i < 3; i++)
            {
                inside &= o[i] >= lo[i] && o[i] <= hi[i];
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            if (inside) return false;
            hitInfo.distance = near;
            hitInfo.collider = this;
            return true;
        }
    }

    public class BoxCollider : Collider { }

    /// <summary>Built by the host from the other object, the relative velocity and the contact points.</summary>
    public class Collision
    {
        public Collision(GameObject other, Vector3 relativeVelocity = default(Vector3), params Vector3[] contactPoints)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            contacts = Array.ConvertAll(contactPoints, p => new ContactPoint { point = p });
        }
        public GameObject gameObject { get; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }
        public Vector3 relativeVelocity { get; }
        public ContactPoint[] contacts { get; }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        public float speed = 1, time;
        public bool enabled;
        internal float weight;
    }

    /// <summary>Plays the clips added to it; a clip plays until its length passes, for ever on Loop.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode;

        public void AddClip(AnimationClip added, string newName) { states[newName] = new AnimationState { clip = added }; }
        public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }

        public bool Play()
        {
            foreach (KeyValuePair<string, AnimationState> s in states)
                if (clip != null && s.Value.clip == clip) return Play(s.Key);
            return false;
        }

        /// <summary>Stops the other clips; a clip already playing goes on from where it is.</summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in states.Values) if (s != state) s.enabled = false;
            state.enabled = true;
            state.weight = 1;
            return true;
        }

        /// <summary>
        /// In this stub the weight jumps to the target at once and fadeLength is ignored; Unity
        /// fades the weight toward the target over fadeLength seconds.
        /// </summary>
        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            AnimationState state = this[animation];
            if (state == null) return;
            state.weight = targetWeight;
            if (targetWeight > 0) state.enabled = true;
        }

        internal void Advance(float dt)
        {
            foreach (AnimationState s in states.Values)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                if (wrapMode != WrapMode.Loop && s.time >= s.clip.length)
                {
                    s.enabled = false;
                    s.time = 0;
                }
            }
        }

        internal override void Cloned()
        {
            var copy = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> s in states)
                copy[s.Key] = new AnimationState { clip = s.Value.clip, speed = s.Value.speed, time = s.Value.time, enabled = s.Value.enabled };
            states = copy;
        }
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Plays its clip until the clip's length passes or Stop; each sound started is logged.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        bool playing;
        float played;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            played = 0;
            Started(clip, volume);
        }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip shot) { PlayOneShot(shot, 1); }
        public void PlayOneShot(AudioClip shot, float volumeScale)
        {
            if (shot == null) Debug.Log("PlayOneShot was called with a null AudioClip.");
            else Started(shot, volume * volumeScale);
        }

        static void Started(AudioClip c, float v) { Engine.Log("Sound " + c.name + " " + Engine.Number(v)); }

        /// <summary>Plays the clip from a new "One shot audio" object there, destroyed after the clip.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            var g = new GameObject("One shot audio");
            g.transform.position = position;
            var source = g.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            Destroy(g, clip.length);
            source.Play();
        }

        /// <summary>
        /// Pitch is ignored here, so the clip ends after its length in seconds at any pitch; in
        /// Unity a higher pitch plays the clip faster and ends it sooner.
        /// </summary>
        internal void Advance(float dt)
        {
            if (!playing) return;
            played += dt;
            if (played >= clip.length) playing = false;
        }

        internal override void Cloned() { playing = false; }
    }

    /// <summary>A perspective camera with a field of view of 60 on the screen's size.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.camera != null && g.camera.enabled) return g.camera;
                return null;
            }
        }

        Vector3 Local(Vector3 screen, float depth)
        {
            // The field of view is fixed at 60 degrees in this stub, using the tangent of half of
            // it, 30 degrees; a Unity camera uses its own fieldOfView, which is 60 by default.
            float tan = Mathf.Sin(Mathf.PI / 6) / Mathf.Cos(Mathf.PI / 6);
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3((2 * screen.x / Screen.width - 1) * tan * aspect * depth, (2 * screen.y / Screen.height - 1) * tan * depth, depth);
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * Local(position, 1)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * Local(position, position.z); }
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public class GUIStyle { }

    public class GUIContent
    {
        internal readonly Texture image;
        public GUIContent(Texture image) { this.image = image; }
    }

    /// <summary>Immediate-mode GUI with a top-left origin.</summary>
    public static class GUI
    {
        public static Color color = Color.white, contentColor = Color.white;
        internal static Vector2? click;
        /// <summary>Host API: what the last OnGUI pass drew, each rect with its text or texture name.</summary>
        public static readonly List<(Rect rect, string text)> drawn = new List<(Rect, string)>();

        /// <summary>Host API: the next OnGUI pass's Button that holds the point returns true.</summary>
        public static void Click(Vector2 point) { click = point; }

        internal static void Reset()
        {
            color = contentColor = Color.white;
            click = null;
            drawn.Clear();
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add((position, text));
            if (click == null || !position.Contains(click.Value)) return false;
            click = null;
            return true;
        }
        /// <summary>
        /// The style is ignored in this stub, and the button is logged under its texture's name;
        /// Unity draws the button with the given style.
        /// </summary>
        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            return Button(position, content.image != null ? content.image.name : "");
        }
        public static void Box(Rect position, string text) { drawn.Add((position, text)); }
        /// <summary>
        /// scaleMode and alphaBlend are ignored here; Unity uses them to fit the texture to the
        /// rect and to blend it.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
            drawn.Add((position, image != null ? image.name : ""));
        }
    }
}
