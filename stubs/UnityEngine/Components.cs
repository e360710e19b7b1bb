// Stand-in for the Unity engine: the built-in components and assets that the game's scripts use.
// They hold their state; nothing is drawn, played, animated or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Holds the parameters that scripts set; no animation plays.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, int> integers = new Dictionary<string, int>();
        Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            bools.TryGetValue(name, out value);
            return value;
        }

        public void SetInteger(string name, int value) { integers[name] = value; }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }

        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }

        public float GetLayerWeight(int layerIndex)
        {
            float weight;
            return layerWeights.TryGetValue(layerIndex, out weight) ? weight : 1f;
        }
    }

    /// <summary>Keeps its clip and whether it was told to play; no sound is made.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>A silent clip of lengthSamples samples at frequency samples a second.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    /// <summary>A force changes the velocity; nothing moves by physics here.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity = velocity + force * ((mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime) / mass);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    /// <summary>What a collision message tells: the other object.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>An image asset; a blank placeholder here.</summary>
    public sealed class Sprite : Object
    {
    }

    public sealed class Material : Object
    {
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }

        public Vector2 GetTextureOffset(string name)
        {
            Vector2 value;
            offsets.TryGetValue(name, out value);
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }
}
