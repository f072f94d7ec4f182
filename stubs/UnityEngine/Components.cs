// Stand-in for Unity's engine (UnityEngine): the built-in components. Sprites, particles, sounds,
// trails and text are plain values that remember what was set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    }

    public class Texture2D : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        private Dictionary<string, Color> _colors = new Dictionary<string, Color>();

        public Material()
        {
        }

        public Material(Material source)
        {
            mainTextureOffset = source.mainTextureOffset;
            _colors = new Dictionary<string, Color>(source._colors);
        }

        public void SetColor(string name, Color color)
        {
            _colors[name] = color;
        }

        public Color GetColor(string name)
        {
            return _colors.TryGetValue(name, out Color color) ? color : Color.clear;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        private Material _material;

        // Each renderer gets its own material, as Renderer.material does in Unity.
        public Material material
        {
            get { return _material ?? (_material = new Material()); }
            set { _material = value; }
        }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        internal override void OnCloned()
        {
            if (_material != null)
                _material = new Material(_material);
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        public override Bounds bounds
        {
            // The size is the sprite's own and ignores the transform's scale, unlike Unity, whose
            // bounds scale with the transform.
            get { return new Bounds(transform.position, sprite == null ? Vector3.zero : sprite.bounds.size); }
        }
    }

    public class TrailRenderer : Renderer
    {
        public float time;
        public float startWidth;
        public float endWidth;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public float startSize;
        public Color startColor = Color.white;
        public float emissionRate;
        public float time;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        private float _volume = 1;

        public float volume
        {
            get { return _volume; }
            set { _volume = Mathf.Clamp(value, 0, 1); }
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// Bool and trigger parameters; the object's clip may carry timed events (set by the host), each
    /// calling a method on the object once it has been active that long.
    /// </summary>
    public class Animator : Behaviour
    {
        private Dictionary<string, bool> _parameters = new Dictionary<string, bool>();
        internal List<(float time, string function)> events = new List<(float time, string function)>();
        internal float clock;
        internal int fired;

        public void SetBool(string name, bool value)
        {
            _parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return _parameters.TryGetValue(name, out bool value) && value;
        }

        public void SetTrigger(string name)
        {
            // Nothing in this stub resets a trigger, so it stays true. In Unity, a transition that
            // uses a trigger resets it.
            _parameters[name] = true;
        }

        public void AddEvent(float time, string function)
        {
            events.Add((time, function));
            events.Sort((a, b) => a.time.CompareTo(b.time));
        }

        internal override void OnCloned()
        {
            _parameters = new Dictionary<string, bool>(_parameters);
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public enum CollisionDetectionMode2D
    {
        Discrete,
        Continuous
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;
        public bool isKinematic;
        public CollisionDetectionMode2D collisionDetectionMode;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Engine.step;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null)
                        return body;
                }
                return null;
            }
        }

        internal Vector2 center
        {
            get { return transform.position; }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; private set; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        private float _fillAmount = 1;

        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = Mathf.Clamp(value, 0, 1); }
        }
    }
}
