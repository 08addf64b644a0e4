// Stand-in for the Unity engine (UnityEngine): the components that the game's scripts use. Nothing
// is drawn or heard: renderers, sounds and particles only keep the state that the scripts read.
namespace UnityEngine
{
    /// <summary>Orthographic, on a fixed screen of 1500 by 1000 points.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5, aspect = 1.5f;

        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var g in Engine.objects)
                    if (g.tag == "MainCamera" && g.activeInHierarchy) return g.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / 750 - 1) * orthographicSize * aspect, c.y + (p.y / 500 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var c = transform.position;
            return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1) * 750, ((w.y - c.y) / orthographicSize + 1) * 500, w.z - c.z);
        }
    }

    /// <summary>An axis-aligned box of size, scaled by its object's scale (a polygon too).</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds => Bounds.Of(this, size.x, size.y, 0);
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class Collider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public Bounds bounds => Bounds.Of(this, size.x, size.y, size.z);
    }

    public class BoxCollider : Collider { }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = new Vector2(1, 1);
        public int sortingOrder;
    }

    /// <summary>There are no animation clips here: Play starts nothing.</summary>
    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum TextureFormat { DXT1 }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }
    }
}
