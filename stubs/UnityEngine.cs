// A plain stand-in for the Unity engine, which can't run here: only what src/ and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public struct Vector3 { public float x, y, z; }
    public struct Quaternion { public static Quaternion identity; }
    /// <summary>
    /// deltaTime is fixed at 0.1 here, unlike Unity, where it varies from frame to frame.
    /// </summary>
    public static class Time { public const float deltaTime = 0.1f; }

    public class Object {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            GameObject clone = new(original.name);
            clone.transform.position = position;
            original.components.ForEach(c => clone.Add((Component)c.MemberwiseClone()));
            Engine.scene.Add(clone);
            return clone;
        }
        /// <summary>
        /// The object leaves the scene at once here, while Unity delays destruction until the end
        /// of the frame.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);
    }
    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class GameObject : Object {
        public string name;
        public Transform transform = new();
        public List<Component> components = new();
        public GameObject(string name) => this.name = name;
        /// <summary>
        /// SetActive does nothing in this stub, unlike Unity, which deactivates the object and
        /// stops its behaviours.
        /// </summary>
        public void SetActive(bool value) { }
        public T AddComponent<T>() where T : Component, new() => Add(new T());
        internal T Add<T>(T c) where T : Component {
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);
    }

    public class Transform {
        public Vector3 position;
        public void Translate(float x, float y, float z) { position.x += x; position.y += y; position.z += z; }
    }

    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.coroutines[routine] = 0;
    }
    public class Animator : Behaviour {
        public void SetBool(string name, bool value) { } // animations are not played here
    }
    public record WaitForSeconds(float seconds);
    public class WaitForEndOfFrame { }
    public class AsyncOperation {
        public string scene;
        public float progress;
        public bool allowSceneActivation = true;
    }

    public static class PlayerPrefs {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> data = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new();
        public static string GetString(string key, string defaultValue) => data.GetValueOrDefault(key, defaultValue);
        public static void SetString(string key, string value) => data[key] = value;
        public static int GetInt(string key, int defaultValue) => int.Parse(GetString(key, defaultValue.ToString()));
        public static void SetInt(string key, int value) => data[key] = value.ToString();
        public static void Save() => File.WriteAllLines(file, data.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll() => data.Clear();
    }

    public static class Engine {
        public static List<GameObject> scene = new();
        public static string loadedScene;
        internal static Dictionary<IEnumerator, float> coroutines = new();
        internal static List<AsyncOperation> loads = new();
        static float time;

        public static void OpenScene(string name) {
            scene.Clear();
            coroutines.Clear();
            loads.Clear();
            loadedScene = name;
        }

        public static void Frame() {
            foreach (MonoBehaviour b in scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) {
                // A new behaviour gets Awake and Start here and its first Update only on the next
                // frame, while Unity runs Start and Update in the same frame.
                foreach (string method in b.started ? new[] { "Update" } : new[] { "Awake", "Start" }) {
                    b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
                }
                b.started = true;
            }
            // A WaitForSeconds holds its coroutine that long, anything else one frame.
            foreach (IEnumerator c in coroutines.Keys.Where(r => time >= coroutines[r]).ToList()) {
                if (c.MoveNext()) {
                    coroutines[c] = c.Current is WaitForSeconds w ? time + w.seconds : 0;
                } else {
                    coroutines.Remove(c);
                }
            }
            foreach (AsyncOperation op in loads.ToList()) {
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation) {
                    OpenScene(op.scene);
                }
            }
            time += Time.deltaTime;
        }
    }
}

namespace UnityEngine.UI {
    public class Button : Behaviour { public bool interactable = true; }
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static AsyncOperation LoadSceneAsync(string sceneName) {
            AsyncOperation op = new() { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }
    }
}
