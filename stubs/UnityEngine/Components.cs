// Stand-in for the Unity engine, not the engine: the built-in components and assets that the
// scripts use. Nothing is drawn and no physics runs: the host reports contacts itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect pixelRect;

        /// <summary>
        /// The first enabled camera on an active object.
        /// </summary>
        public static Camera main
        {
            get
            {
                return GameObject.Scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>())
                    .FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public float aspect { get { return pixelRect.width / pixelRect.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var unitsPerPixel = 2 * orthographicSize / pixelRect.height;
            var center = transform.position;
            return new Vector3(center.x + (position.x - pixelRect.x - pixelRect.width / 2) * unitsPerPixel,
                center.y + (position.y - pixelRect.y - pixelRect.height / 2) * unitsPerPixel, center.z + position.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;

        /// <summary>
        /// With no physics steps, the force of one 0.02 s step acts on a body of mass 1 at once.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * 0.02f;
        }
    }

    public class HingeJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>
    /// A contact, as the host reports it: the other object.
    /// </summary>
    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }

        public Transform transform { get { return gameObject.transform; } }
    }

    /// <summary>
    /// Plays nothing over time: a played clip stays the one playing.
    /// </summary>
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationClip> _clips = new Dictionary<string, AnimationClip>();
        private string _playing;

        public void AddClip(AnimationClip clip, string newName)
        {
            _clips[newName] = clip;
        }

        public bool Play(string animation)
        {
            _playing = _clips.ContainsKey(animation) ? animation : _playing;
            return _playing == animation;
        }

        public bool IsPlaying(string name)
        {
            return _playing == name;
        }
    }

    public class AnimationClip : Object
    {
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
        public Bounds bounds { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { bounds = new Bounds { size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0) } };
        }
    }

    /// <summary>
    /// Keeps no pixels: with no renderer, nothing reads them.
    /// </summary>
    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }
    }

    public static class Graphics
    {
        /// <summary>
        /// Draws nothing: there is no renderer.
        /// </summary>
        public static void DrawTexture(Rect screenRect, Texture2D texture)
        {
        }
    }

    public enum EventType
    {
        Repaint
    }

    /// <summary>
    /// The current GUI event: Repaint while OnGUI runs.
    /// </summary>
    public class Event
    {
        public static Event current;

        public EventType type;
    }
}
