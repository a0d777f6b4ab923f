// A plain stand-in for the Unity engine, not the engine itself: only the members that the game's
// scripts and the start call. Whoever plays the engine's part fills the scene, calls Start and
// Update, sets Time.deltaTime, and hears SceneManager.LoadScene and Application.Quit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        /// <summary>The objects of the loaded scene; replaced when another scene is loaded.</summary>
        public static List<GameObject> scene = new List<GameObject>();

        readonly List<Component> components = new List<Component>();
        public GameObject parent;
        public bool activeSelf = true;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);
        public GameObject gameObject => this;

        /// <summary>The first active object of the scene with that name, or null.</summary>
        public static GameObject Find(string name) => scene.Find(o => o.name == name && o.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Canvas : Component { }
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        /// <summary>Seconds since the last frame, set by whoever runs the frames.</summary>
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Set by whoever plays the engine: replaces the scene with the one at that build index.</summary>
        public static Action<int> sceneLoader;
        public static void LoadScene(int sceneBuildIndex) => sceneLoader(sceneBuildIndex);
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public bool IsActive() => gameObject.activeInHierarchy;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public enum EventTriggerType { PointerEnter, PointerExit }

    public class EventTrigger : MonoBehaviour
    {
        public class Entry
        {
            public EventTriggerType eventID;
            public Action<PointerEventData> callback;
        }

        public List<Entry> triggers = new List<Entry>();

        void Execute(EventTriggerType id, PointerEventData eventData)
        {
            foreach (Entry entry in triggers)
            {
                if (entry.eventID == id)
                {
                    entry.callback(eventData);
                }
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData) => Execute(EventTriggerType.PointerEnter, eventData);
        public virtual void OnPointerExit(PointerEventData eventData) => Execute(EventTriggerType.PointerExit, eventData);
    }
}
