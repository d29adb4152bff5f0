/*
 * Stand-ins for what the player sees and hears, with no renderer and no sound card: Animator keeps
 * the parameters set on it; AudioSource prints "sound CLIP" as a clip starts; AudioClip and Sprite
 * are named blank placeholders; Camera maps screen points to the world linearly.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print("sound " + clip);
        }

        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Engine.Print("sound " + clip); }
    }

    public class Camera : Component
    {
        /// <summary>Screen pixels per world unit.</summary>
        public float pixelsPerUnit = 48;

        public static Camera main
        {
            get
            {
                foreach (var o in Engine.Objects)
                    if (o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera>() != null) return o.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(transform.position.x + position.x / pixelsPerUnit, transform.position.y + position.y / pixelsPerUnit, 0);
        }
    }
}
