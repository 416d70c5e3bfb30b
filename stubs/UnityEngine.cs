// A plain stand-in for the Unity engine, not the engine: the members the scripts call and a small frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z) {
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            float k = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * k, current.y + dy * k, current.z + dz * k);
        }
    }

    public class Sprite {
    }

    public class WaitForSeconds {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Application {
        public static object level;
        /// <summary>
        /// Only records the requested index or name; Unity would start loading that scene, while
        /// here nothing is unloaded or rebuilt.
        /// </summary>
        public static void LoadLevel(int index) { level = index; }
        public static void LoadLevel(string name) { level = name; }
    }

    public static class Input {
        public static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        public static bool GetKey(string key) { return held.Contains(key); }
        public static bool GetKeyDown(string key) { return down.Contains(key); }
        public static bool GetKeyUp(string key) { return up.Contains(key); }
        public static void Press(string key) { held.Add(key); down.Add(key); }
        public static void Release(string key) { held.Remove(key); up.Add(key); }
    }

    public class Component {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component {
        /// <summary>
        /// position and localPosition are separate fields and setting parent moves nothing, while
        /// Unity keeps them tied through the parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component {
        public Vector3 velocity;
        /// <summary>
        /// A new body here starts with mass and gravityScale 0, where Unity gives 1 for each, and
        /// no physics ever moves it.
        /// </summary>
        public float mass;
        public float gravityScale;
    }

    public class Collider2D {
        public GameObject gameObject;
    }

    public class Collision2D {
        public GameObject gameObject;
    }

    public class GameObject {
        public static List<GameObject> scene = new List<GameObject>();
        public string name;
        public string tag;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name, string tag = "Untagged")
        {
            this.name = name;
            this.tag = tag;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components) if (component is T found) return found;
            return default(T);
        }

        public static GameObject Find(string name) { return scene.Find(o => o.name == name); }
        public static GameObject FindWithTag(string tag) { return scene.Find(o => o.tag == tag); }
    }

    public class MonoBehaviour : Component {
        public static List<Coroutine> coroutines = new List<Coroutine>();
        public bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            coroutines.Add(coroutine);
            coroutine.Resume();
        }

        public void StopAllCoroutines() { coroutines.RemoveAll(c => c.owner == this); }

        /// <summary>
        /// Takes the object out of the scene at once, where Unity waits until after the current
        /// frame's updates.
        /// </summary>
        public static void Destroy(GameObject obj) { GameObject.scene.Remove(obj); }

        public void Call(string message, params object[] args)
        {
            // GetMethod with only a name finds public methods only, while Unity also calls private
            // message methods.
            var method = GetType().GetMethod(message);
            if (method != null && method.Invoke(this, args) is IEnumerator routine) StartCoroutine(routine);
        }
    }

    public class Coroutine {
        public MonoBehaviour owner;
        public IEnumerator routine;
        public float wait;

        public void Resume()
        {
            if (!routine.MoveNext()) MonoBehaviour.coroutines.Remove(this);
            else wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
        }
    }

    public static class Engine {
        public static void NewScene()
        {
            GameObject.scene.Clear();
            MonoBehaviour.coroutines.Clear();
            Input.held.Clear();
            Input.down.Clear();
            Input.up.Clear();
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Application.level = null;
        }

        public static void Send(GameObject target, string message, GameObject other)
        {
            object contact = message.StartsWith("OnCollision") ? new Collision2D { gameObject = other } : new Collider2D { gameObject = other };
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList()) script.Call(message, contact);
        }

        public static void Step(float seconds)
        {
            var due = MonoBehaviour.coroutines.ToArray();
            var scripts = GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var script in scripts) if (!script.started) { script.started = true; script.Call("Start"); }
            foreach (var script in scripts) script.Call("Update");
            foreach (var coroutine in due)
            {
                if (!GameObject.scene.Contains(coroutine.owner.gameObject)) MonoBehaviour.coroutines.Remove(coroutine);
                else if ((coroutine.wait -= Time.deltaTime) <= 0) coroutine.Resume();
            }
            Input.down.Clear();
            Input.up.Clear();
        }
    }
}
