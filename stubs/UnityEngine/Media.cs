// Stand-in for the Unity engine (UnityEngine): camera, animation, sound and rendering components. Nothing
// is drawn or heard: each records what it would play or show. Not Unity's code.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public const float screenWidth = 800, screenHeight = 480;
        public float fieldOfView = 60f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            var dir = new Vector3((2 * p.x / screenWidth - 1) * tan * screenWidth / screenHeight, (2 * p.y / screenHeight - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * dir);
        }
    }

    /// <summary>Legacy animation: CrossFade records the clip that plays.</summary>
    public class Animation : Behaviour
    {
        public string playing;
        public void CrossFade(string clip) { playing = clip; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
    }

    public class AudioClip : Object { }

    /// <summary>A clip plays from Play until Stop; a disabled source plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip;
        public bool loop;
        public AudioClip lastOneShot;
        public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }
        public void Play() { playing = enabled; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { if (enabled) lastOneShot = clip; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Material : Object { }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[0];
        public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
        public void SetWidth(float start, float end) { }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float value) { alpha = value; }
        public float GetAlpha() { return alpha; }
    }
}
