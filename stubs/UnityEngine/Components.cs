// Stand-in for Unity's built-in components (Camera, Renderer, Animator, AudioSource, TextMesh,
// Canvas, colliders and Physics.Raycast, NavMeshAgent) and the UI and event types (Text, Image,
// Slider, Toggle, Button, UnityEvent): only the members the game's scripts call. Nothing is drawn
// or heard; each keeps the state the game sets, so the host can read what the player would see.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float aspect = 1f;

        /// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main
        {
            get { return Engine.Live().Where(g => g.tag == "MainCamera").SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            var f = transform.forward;
            var right = new Vector3(f.z, 0, -f.x).normalized;
            var up = new Vector3(f.y * right.z - f.z * right.y, f.z * right.x - f.x * right.z, f.x * right.y - f.y * right.x);
            var d = point - transform.position;
            float z = Vector3.Dot(d, f), h = z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3(Vector3.Dot(d, right) / (h * aspect) / 2 + 0.5f, Vector3.Dot(d, up) / h / 2 + 0.5f, z);
        }
    }

    [Serializable]
    public class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out var v) ? v : 0f; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// material is one plain field here. In Unity, reading Renderer.material hands this
        /// renderer its own copy of the material the first time it is read.
        /// </summary>
        public Material material = new Material();
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        string state;
        /// <summary>
        /// The state that GetCurrentAnimatorStateInfo reports changes at once here. In Unity it
        /// changes only after the animator next updates.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
        // Layer weights only blend the poses, which are not drawn here.
        public void SetLayerWeight(int layerIndex, float weight) { }
    }

    public class AudioSource : Behaviour
    {
        bool paused;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { if (paused) { isPlaying = true; paused = false; } }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest sphere collider on an active object that the ray meets within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            var dir = direction.normalized;
            float best = float.MaxValue;
            foreach (var s in Engine.Live().SelectMany(g => g.components).OfType<SphereCollider>())
            {
                var toCentre = s.transform.position - origin;
                float along = Vector3.Dot(toCentre, dir), miss = toCentre.magnitude * toCentre.magnitude - along * along;
                if (miss > s.radius * s.radius) continue;
                float d = along - (float)Math.Sqrt(s.radius * s.radius - miss);
                // A ray that starts inside a sphere counts as a hit at distance 0 here. Unity's
                // Raycast does not detect colliders that contain the ray's origin.
                if (d < 0) d = 0;
                if (along + s.radius < 0 || d > maxDistance || d >= best) continue;
                best = d;
                hitInfo = new RaycastHit { collider = s };
            }
            return best <= maxDistance;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at a fixed speed: there is no navigation mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 target;
        bool walking;

        public Vector3 destination
        {
            get { return target; }
            // Setting a destination here resumes an agent halted by Stop. In Unity such an agent
            // stays halted until Resume.
            set { target = value; walking = true; }
        }

        public void Stop() { walking = false; }

        internal override void Tick()
        {
            if (!walking) return;
            var to = target - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = to.magnitude <= step ? target : transform.position + to.normalized * step;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        public Color color = Color.white;
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return current; }
            set
            {
                // No range clamp: Unity's Slider keeps value between minValue and maxValue.
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Toggle : Behaviour
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
