/*
 * Plugin entry point. On Awake it stores the logger and binds the suit settings, then loads the
 * embedded bundle. It then registers MRLeaf with the replacement API either as an override for
 * every suit or once for each suit name in the comma separated list.
 */
using System;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using ModelReplacement;

namespace LeafModel {
    [BepInPlugin(PluginInfo.GUID, PluginInfo.NAME, PluginInfo.VERSION)]
    [BepInDependency("meow.ModelReplacementAPI", BepInDependency.DependencyFlags.HardDependency)]
    [BepInDependency("x753.More_Suits", BepInDependency.DependencyFlags.SoftDependency)]
    public class Plugin : BaseUnityPlugin {
        internal static ManualLogSource Log;

        public static ConfigEntry<string> SuitNames { get; private set; }
        public static ConfigEntry<bool> EnableForAllSuits { get; private set; }

        private void Awake() {
            // This is assigned first because Assets.Load logs through Plugin.Log.
            Log = Logger;

            // The config values are read only in Awake below, so a change applies on the next
            // start.
            SuitNames = Config.Bind("Suits", "Suit names", PluginInfo.DEFAULT_SUIT,
                "Comma separated list of suit names that use the Leaf model. The bundled More Suits suit is named Leaf.");
            EnableForAllSuits = Config.Bind("Suits", "Replace every suit", false,
                "If true, every suit uses the Leaf model (ignores the suit name list).");

            Assets.Load();

            if (EnableForAllSuits.Value) {
                // This path ignores the suit name list entirely.
                ModelReplacementAPI.RegisterModelReplacementOverride(typeof(MRLeaf));
            } else {
                // For example, "Leaf, ,Other" splits into "Leaf", " " and "Other". After trimming,
                // the empty entry is skipped and two suits are registered.
                foreach (string name in SuitNames.Value.Split(',')) {
                    string trimmed = name.Trim();
                    if (trimmed.Length == 0) continue;
                    ModelReplacementAPI.RegisterSuitModelReplacement(trimmed, typeof(MRLeaf));
                    Log.LogInfo("Registered Leaf model for suit '" + trimmed + "'");
                }
            }

            Log.LogInfo("LeafModel " + PluginInfo.VERSION + " loaded");
        }
    }
}
