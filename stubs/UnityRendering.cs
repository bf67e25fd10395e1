// Stand-in for the Unity engine (not rebuilt): materials, renderers, animation, animator and audio
// source, holding the values the scripts set; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public override string ToString() { return name; }
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[1];

        /// <summary>A copy of the array: edits show only once it is assigned back.</summary>
        public Material[] materials
        {
            get { return (Material[])slots.Clone(); }
            set { slots = (Material[])value.Clone(); }
        }

        public Material material { get { return slots[0]; } set { slots[0] = value; } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        internal string playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }

        public void CrossFade(string animation, float fadeLength) { playing = animation; }
    }

    public enum AnimatorUpdateMode
    {
        Normal,
        AnimatePhysics,
        UnscaledTime,
    }

    public class Animator : Behaviour
    {
        public AnimatorUpdateMode updateMode;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class ScrollRect : MonoBehaviour
    {
        public Vector2 velocity;
    }
}
