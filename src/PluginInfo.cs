/*
 * Holds constant identity values for the plugin attribute and log output, plus the default suit
 * list.
 */
namespace LeafModel {
    public static class PluginInfo {
        public const string GUID = "zaldanix.LeafModel";
        public const string NAME = "LeafModel";
        public const string DEFAULT_SUIT = "Leaf";
        public const string VERSION = "1.0.1";
    }
}
