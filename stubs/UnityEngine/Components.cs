// Stand-in for Unity's built-in components and assets, as plain data (nothing is drawn or heard):
// Camera (orthographic), Renderer, SpriteRenderer, MeshRenderer, Material, Sprite, AudioClip,
// AudioSource and ParticleSystem.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            Vector3 at = transform.position;
            return new Vector3(
                at.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                at.y + (position.y / Screen.height * 2 - 1) * orthographicSize,
                at.z + position.z);
        }
    }

    public class Sprite : Object
    {
    }

    // A placeholder clip is blank: it lasts no time.
    public class AudioClip : Object
    {
        public float length => 0f;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        internal Renderer owner;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
        Material shared;

        // As in Unity, the first read gives this renderer its own copy of the material.
        public Material material
        {
            get
            {
                if (shared == null || shared.owner != this)
                {
                    shared = shared == null ? new Material { name = "Default" } : new Material(shared);
                    shared.owner = this;
                }
                return shared;
            }
            set
            {
                shared = value;
            }
        }

        public Material sharedMaterial => shared;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        bool playing;

        public bool isPlaying => playing && enabled;

        public void Play() => playing = enabled;

        public void Stop() => playing = false;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;

        // Nothing is drawn, so playing shows nothing.
        public void Play()
        {
        }
    }
}
