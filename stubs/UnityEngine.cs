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

    /// Reads a text placeholder, as the engine does, from the open stream at each load: a line per
    /// asset, its name and, if it has an animator, its controller.
    public class AssetBundle {
        private Stream stream;

        public static AssetBundle LoadFromStream(Stream stream) => stream.Length > 0 ? new AssetBundle { stream = stream } : null;

        public T LoadAsset<T>(string name) where T : GameObject {
            stream.Position = 0;
            string[] words = new StreamReader(stream).ReadToEnd().Split('\n')
                .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .FirstOrDefault(entry => entry.ElementAtOrDefault(0) == name);
            if (words == null) return null;
            GameObject model = new GameObject();
            if (words.Length > 1) {
                model.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController();
            }
            return (T)model;
        }
    }
}
