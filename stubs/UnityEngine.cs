// Stand-in for the Unity engine: components on objects, animator parameters and a text asset bundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class MonoBehaviour {
        public GameObject gameObject;
    }

    public class GameObject {
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public T AddComponent<T>() where T : MonoBehaviour => (T)AddComponent(typeof(T));

        /// Creates the component and, as the engine does, calls its Awake at once.
        public MonoBehaviour AddComponent(Type type) {
            MonoBehaviour component = (MonoBehaviour)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        /// Objects here have no children, so this looks on the object itself.
        public T GetComponentInChildren<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class RuntimeAnimatorController { }

    public class Animator : MonoBehaviour {
        private readonly Dictionary<int, float> parameters = new Dictionary<int, float>();

        public RuntimeAnimatorController runtimeAnimatorController;

        public static int StringToHash(string name) => name.GetHashCode();

        public void SetBool(int id, bool value) => parameters[id] = value ? 1f : 0f;

        public bool GetBool(int id) => GetFloat(id) != 0f;

        public void SetFloat(int id, float value) => parameters[id] = value;

        public float GetFloat(int id) => parameters.TryGetValue(id, out float value) ? value : 0f;
    }

    /// Reads a text placeholder: a line per asset, its name and, if it has an animator, its controller.
    public class AssetBundle {
        private readonly Dictionary<string, string> controllers = new Dictionary<string, string>();

        public static AssetBundle LoadFromStream(Stream stream) {
            AssetBundle bundle = new AssetBundle();
            foreach (string line in new StreamReader(stream).ReadToEnd().Split('\n')) {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0) bundle.controllers[words[0]] = words.ElementAtOrDefault(1);
            }
            return bundle.controllers.Count > 0 ? bundle : null;
        }

        public T LoadAsset<T>(string name) where T : GameObject {
            if (!controllers.TryGetValue(name, out string controller)) return null;
            GameObject model = new GameObject();
            if (controller != null) {
                model.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController();
            }
            return (T)model;
        }
    }
}
