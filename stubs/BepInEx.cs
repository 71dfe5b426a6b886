// Stand-in for BepInEx: plug-in attributes, a console logger and a settings file.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx {
    public class BepInPlugin : Attribute {
        public string GUID;
        public string Name;

        /// <summary>
        /// The version is dropped here, unlike BepInEx, which parses it into Version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version) {
            GUID = guid;
            Name = name;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute {
        public enum DependencyFlags { HardDependency, SoftDependency }

        /// <summary>
        /// Both arguments are dropped here, unlike BepInEx, which keeps them as DependencyGUID and
        /// Flags.
        /// </summary>
        public BepInDependency(string guid, DependencyFlags flags) { }
    }

    public class BaseUnityPlugin : MonoBehaviour {
        protected ManualLogSource Logger;
        protected ConfigFile Config;

        protected BaseUnityPlugin() {
            BepInPlugin info = GetType().GetCustomAttribute<BepInPlugin>();
            Logger = new ManualLogSource { sourceName = info.Name };
            Config = new ConfigFile { path = Path.Combine("BepInEx", "config", info.GUID + ".cfg") };
        }
    }
}

namespace BepInEx.Logging {
    public class ManualLogSource {
        internal string sourceName;

        public void LogInfo(object data) => Console.WriteLine($"[Info   :{sourceName}] {data}");

        public void LogError(object data) => Console.WriteLine($"[Error  :{sourceName}] {data}");
    }
}

namespace BepInEx.Configuration {
    public class ConfigEntry<T> {
        public T Value;
    }

    public class ConfigFile {
        internal string path;

        /// Returns the value stored under the key in the section, or writes the default there.
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) {
            string header = "[" + section + "]";
            // The file is read on each Bind here, unlike BepInEx, which loads it once when the
            // ConfigFile is built.
            string[] lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
            string current = null;
            foreach (string line in lines) {
                string[] pair = line.Split(new[] { '=' }, 2);
                if (line.StartsWith("[")) current = line.Trim();
                else if (current == header && pair.Length == 2 && pair[0].Trim() == key) {
                    return new ConfigEntry<T> { Value = (T)Convert.ChangeType(pair[1].Trim(), typeof(T)) };
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines.Append((lines.Contains(header) ? "" : header + "\n")
                + "## " + description + "\n" + key + " = " + defaultValue));
            return new ConfigEntry<T> { Value = defaultValue };
        }
    }
}
