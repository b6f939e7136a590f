// Stand-in for the Unity engine (not Unity): UI, events, Animator, audio and renderers, written from the game scripts' calls.
// Nothing is drawn and no sound is made: these components keep their state so it can be read.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Clone(Dictionary<Object, Object> map);
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        // As Unity: a listener's exception is logged and the others go on.
        public void Invoke()
        {
            foreach (var l in listeners.ToArray())
            {
                try { l(); }
                catch (Exception e)
                {
                    Host.Exceptions.Add(e);
                    Debug.LogException(e);
                }
            }
        }

        // As Unity's persistent listeners: a listener on an object inside the copied hierarchy points at its copy.
        internal override UnityEventBase Clone(Dictionary<Object, Object> map)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType(), true);
            copy.listeners = listeners.ConvertAll(l => l.Target is Object o && map.TryGetValue(o, out var m)
                ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), m, l.Method) : l);
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;
    using UnityEngine.Events;

    public abstract class Graphic : UIBehaviour
    {
        Color graphicColor = Color.white;
        public virtual Color color { get => graphicColor; set => graphicColor = value; }
    }

    public class Text : Graphic
    {
        string textValue;
        public virtual string text { get => textValue; set => textValue = value; }
    }

    public class Image : Graphic
    {
        Sprite imageSprite;
        float fill = 1f;
        public Sprite sprite { get => imageSprite; set => imageSprite = value; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Selectable : UIBehaviour
    {
        bool isInteractable = true;
        public bool interactable { get => isInteractable; set => isInteractable = value; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent clicked = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => clicked; set => clicked = value; }
    }
}

namespace UnityEngine
{
    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        float groupAlpha = 1f;
        public float alpha { get => groupAlpha; set => groupAlpha = value; }
    }

    public sealed class SpriteRenderer : Component
    {
        Sprite rendererSprite;
        public Sprite sprite { get => rendererSprite; set => rendererSprite = value; }
    }

    // No state machine runs: the parameters are kept as set, and every trigger set is recorded in Triggers.
    public sealed class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] readonly HashSet<string> pending = new HashSet<string>();
        [NonSerialized] public readonly List<string> Triggers = new List<string>();

        public void SetTrigger(string name)
        {
            pending.Add(name);
            Triggers.Add(name);
        }

        public void ResetTrigger(string name) => pending.Remove(name);
        public bool GetTrigger(string name) => pending.Contains(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var b) && b;
    }

    public class AudioClip : Object { }

    // Makes no sound.
    public sealed class AudioSource : Behaviour
    {
        bool looping;
        AudioClip sourceClip;
        float sourceVolume = 1f;
        public bool loop { get => looping; set => looping = value; }
        public AudioClip clip { get => sourceClip; set => sourceClip = value; }
        public float volume { get => sourceVolume; set => sourceVolume = value; }
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { }
    }
}
