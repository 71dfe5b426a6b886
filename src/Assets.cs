/*
 * Loads the Leaf asset bundle embedded in the assembly into a static field that MRLeaf reads its
 * model from. A missing resource or a failed load is logged as an error, and the field stays null.
 */
using System.IO;
using System.Reflection;
using UnityEngine;

namespace LeafModel {
    public static class Assets {
        public const string BundleName = "leafbundle";

        public static AssetBundle MainAssetBundle;

        public static void Load() {
            // Repeat calls return early, so the bundle is opened at most once.
            if (MainAssetBundle != null) return;

            // With namespace LeafModel this gives the resource name "LeafModel.leafbundle".
            string resource = typeof(Assets).Namespace + "." + BundleName;
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
            if (stream == null) {
                Plugin.Log.LogError("Embedded asset bundle '" + resource + "' not found");
                return;
            }
            // Kept open: the bundle reads from it while loaded.
            MainAssetBundle = AssetBundle.LoadFromStream(stream);

            if (MainAssetBundle == null) {
                Plugin.Log.LogError("Failed to load the Leaf asset bundle");
            }
        }
    }
}
