// Stand-in for the Unity engine's built-in components (Camera, colliders and raycasts, Rigidbody,
// Animation, audio, Renderer, ParticleSystem and the rest): a plain replacement with no rendering,
// physics simulation or sound; what would be heard or played is logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main =>
            FrameLoop.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.camera).FirstOrDefault(c => c && c.enabled);

        /// <summary>A ray from the camera through a viewport point (0..1 from the bottom left).</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            float up = MathF.Tan(fieldOfView * MathF.PI / 360f);
            float side = up * Screen.width / Screen.height;
            return new Ray(transform.position, transform.rotation * new Vector3((position.x * 2f - 1f) * side, (position.y * 2f - 1f) * up, 1f));
        }
    }

    public class Collider : Behaviour { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;

        /// <summary>Where the sphere stands in the world.</summary>
        public Vector3 worldCenter => transform.position + transform.rotation * center;
    }

    public class CharacterController : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        /// <summary>The nearest enabled sphere collider of an active object that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var sphere in FrameLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<SphereCollider>()).Where(c => c.enabled))
            {
                var fromCenter = ray.origin - sphere.worldCenter;
                float along = Vector3.Dot(fromCenter, ray.direction);
                float square = along * along - Vector3.Dot(fromCenter, fromCenter) + sphere.radius * sphere.radius;
                if (square < 0f)
                    continue;
                float distance = -along - MathF.Sqrt(square);
                if (distance < 0f)
                    distance = -along + MathF.Sqrt(square);
                if (distance >= 0f && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = sphere, point = ray.origin + ray.direction * distance };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class AnimationClip : Object
    {
        public float length;
        public bool loop;
    }

    public class AnimationState
    {
        public float speed = 1f;
        public int layer;
        internal AnimationClip clip;
        internal float time;
        internal bool playing;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : null;

        public bool isPlaying => states.Values.Any(s => s.playing);

        /// <summary>Adds a clip of that length that loops or plays once.</summary>
        public AnimationClip AddClip(string name, float length, bool loop = false)
        {
            var clip = new AnimationClip { name = name, length = length, loop = loop };
            states[name] = new AnimationState { clip = clip };
            return clip;
        }

        /// <summary>Starts the state, from its beginning unless it is already playing, and stops the others of its layer.</summary>
        public bool Play(string animation)
        {
            var state = this[animation];
            if (state == null)
                return false;
            foreach (var other in states.Values.Where(s => s != state && s.layer == state.layer))
                other.playing = false;
            if (!state.playing)
                state.time = 0f;
            return state.playing = true;
        }

        public void CrossFade(string animation) => Play(animation);

        public bool IsPlaying(string name) => this[name]?.playing == true;

        internal void Advance(float deltaTime)
        {
            foreach (var state in states.Values.Where(s => s.playing))
            {
                state.time += deltaTime * state.speed;
                state.playing = state.clip.loop || state.time < state.clip.length;
            }
        }

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (Animation)base.CopyTo(owner);
            copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { clip = s.Value.clip, speed = s.Value.speed, layer = s.Value.layer });
            return copy;
        }
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) => Heard(clip);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Heard(clip);

        /// <summary>Logs a sound that the listener would let through.</summary>
        static void Heard(AudioClip clip)
        {
            if (clip && AudioListener.volume > 0f && !AudioListener.pause)
                Debug.Log("sound " + clip.name);
        }
    }

    public class Renderer : Behaviour { }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log("particles " + name);
    }

    public class Animator : Behaviour { }

    public class GUITexture : Behaviour { }
}
