// Stand-in for the Unity engine, not Unity's code: objects, components and the components that the
// scripts use, with only the members that they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unity's Instantiate copies the original's components and children; this clone gets
            // only the name with "(Clone)", the tag and the position, with no components.
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Unity removes a destroyed object at the end of the frame and removes a destroyed
            // Component from its object; here a GameObject leaves the scene at once and a
            // Component passed in stays on its object.
            Engine.objects.Remove(obj as GameObject);
            Engine.routines.RemoveAll(r => r.owner.gameObject == obj);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Awaken(this);
            else Engine.routines.RemoveAll(r => r.owner.gameObject == this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) Engine.Awaken(this);
            return component;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>Calls the method on every component of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // Unity's SendMessage logs an error by default when no component has the method; this
            // one does nothing then.
            foreach (var component in components.ToList()) Engine.Send(component, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.routines.RemoveAll(r => r.owner == this && r.steps.GetType().Name.StartsWith("<" + methodName + ">"));
        }

        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(r => r.owner == this);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Collider : Component { }

    public class Camera : Component
    {
        public static Camera main => Engine.objects.Where(o => o.activeSelf && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"audio: {name} plays {clip?.name} (loop {loop}, volume {volume})");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine($"audio: {name} stops");
        }
    }

    public class Animation : Component
    {
        public string playing { get; private set; }

        public void Play(string animation)
        {
            // Unity's Animation plays the clip and stops reporting it once it ends; here Play only
            // records the name, so IsPlaying stays true for it until another Play.
            playing = animation;
        }

        public bool IsPlaying(string animation)
        {
            return playing == animation;
        }
    }
}
