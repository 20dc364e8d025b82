// Stand-in for the Unity engine (not Unity itself): animators, sound, lights, the camera and attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Its controller, as the scene gives it, is the starting state and the triggers that lead to
    /// other states; a set trigger moves it in the frame's animation step.
    /// </summary>
    public class Animator : Behaviour
    {
        public string state = "Idle";
        public Dictionary<string, string> transitions = new Dictionary<string, string>();
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
        public void SetTrigger(string name) => parameters[name] = true;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { name = state };

        internal void Step()
        {
            foreach (var t in transitions.Where(t => GetBool(t.Key)))
            {
                parameters[t.Key] = false;
                state = t.Value;
            }
        }

        internal override Component Clone()
        {
            var copy = (Animator)base.Clone();
            copy.parameters = new Dictionary<string, bool>(parameters);
            return copy;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public bool IsName(string name) => name == this.name;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
        public float intensity = 1.0f;
    }

    /// <summary>A top-down orthographic camera, looking straight down with +z up the screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5.0f;

        public static Camera main => Engine.Components<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float unit = orthographicSize * 2 / Screen.height;
            Vector3 at = transform.position + new Vector3((pos.x - Screen.width / 2.0f) * unit, 0, (pos.y - Screen.height / 2.0f) * unit);
            return new Ray(at, -Vector3.up);
        }
    }

    /// <summary>Editor drawing: does nothing here.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
