// Stand-in for the Unity engine (Unity cannot be had here): sound, animation, camera, log, gizmos
// and the device. Nothing is rendered or heard: what would be is printed. Not Unity's code.
using System;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public bool mute;
        public AudioClip clip;
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying is set even with no clip, and only Stop clears it, unlike Unity, where
            // isPlaying stays false without a clip and turns false again when a clip ends.
            isPlaying = true;
            Print(clip);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volume)
        {
            Print(clip);
        }

        void Print(AudioClip sound)
        {
            Console.WriteLine(gameObject.name + " plays" + (sound ? " " + sound.name : "") + (mute ? " (muted)" : ""));
        }
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class ParticleSystem : Component
    {
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static Logger unityLogger = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled)
            {
                Console.WriteLine(message);
            }
        }

        public static void LogError(object message)
        {
            Log(message);
        }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Console.WriteLine("Gizmos.DrawLine " + from + " " + to);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("Handheld.Vibrate: the device vibrates");
        }
    }
}
