/*
 * Starts the plug-in in a fresh temporary working folder with optional settings and a cleared
 * registry, then checks the written settings file, the suit registrations or override, and the
 * wing speeds MRLeaf's LateUpdate puts on its model and shadow animators.
 */
using System.IO;
using GameNetcodeStuff;
using LeafModel;
using ModelReplacement;
using UnityEngine;
using Xunit;

public class PluginTests {
    /// Starts Plugin as BepInEx does, in a new working folder holding the given settings.
    private static void StartPlugin(string settings = null) {
        // The config path is relative, so a fresh working folder keeps each start from reading a
        // file an earlier start wrote.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        // The registry is static, so entries from an earlier start would otherwise remain.
        ModelReplacementAPI.SuitRegistrations.Clear();
        ModelReplacementAPI.Override = null;
        if (settings != null) {
            Directory.CreateDirectory("BepInEx/config");
            // Only the Suits section is written; every other setting falls back to its default.
            File.WriteAllText("BepInEx/config/zaldanix.LeafModel.cfg", "[Suits]\n" + settings + "\n");
        }
        new GameObject().AddComponent<Plugin>();
    }

    [Fact]
    public void RegistersTheListedSuits() {
        StartPlugin();
        Assert.Contains("Suit names = Leaf", File.ReadAllText("BepInEx/config/zaldanix.LeafModel.cfg"));
        Assert.Equal(typeof(MRLeaf), Assert.Single(ModelReplacementAPI.SuitRegistrations.Values));
        // The blank entry between the commas must be skipped and the spaces around names trimmed.
        StartPlugin("Suit names = Leaf, ,Other");
        Assert.Equal(new[] { "Leaf", "Other" }, ModelReplacementAPI.SuitRegistrations.Keys);
        StartPlugin("Suit names =");
        Assert.Empty(ModelReplacementAPI.SuitRegistrations);
    }

    [Fact]
    public void ReplaceEverySuitRegistersTheOverrideOnly() {
        StartPlugin("Replace every suit = true");
        Assert.Equal(typeof(MRLeaf), ModelReplacementAPI.Override);
        Assert.Empty(ModelReplacementAPI.SuitRegistrations);
    }

    [Fact]
    public void WingSpeedFollowsLocomotion() {
        StartPlugin();
        GameObject player = new GameObject();
        PlayerControllerB controller = player.AddComponent<PlayerControllerB>();
        MRLeaf leaf = Assert.IsType<MRLeaf>(ModelReplacementAPI.SetPlayerSuit(player, "Leaf"));
        Animator wings = leaf.replacementModel.GetComponentInChildren<Animator>();
        Animator shadow = leaf.replacementModelShadow.GetComponentInChildren<Animator>();
        int speed = Animator.StringToHash("speed");

        /// Runs one frame with a body animator holding the given states, and returns the wing speed.
        float Frame(params string[] states) {
            // A new animator each frame, so no state set in an earlier frame carries over.
            controller.playerBodyAnimator = new GameObject().AddComponent<Animator>();
            foreach (string state in states) controller.playerBodyAnimator.SetBool(Animator.StringToHash(state), true);
            leaf.LateUpdate();
            Assert.Equal(wings.GetFloat(speed), shadow.GetFloat(speed));
            return wings.GetFloat(speed);
        }

        wings.SetFloat(speed, 9f);
        shadow.SetFloat(speed, 9f);
        // The controller has no body animator yet, and this frame must still reset both preset
        // speeds of 9 to 0.
        leaf.LateUpdate();
        Assert.Equal(0f, wings.GetFloat(speed));
        Assert.Equal(0f, shadow.GetFloat(speed));
        Assert.Equal(0.45f, Frame("Walking"));
        Assert.Equal(1.25f, Frame("Walking", "Sprinting"));
        // Without controllers on the model animators, a frame must leave the last speed, 1.25,
        // unchanged even with no state set.
        wings.runtimeAnimatorController = shadow.runtimeAnimatorController = null;
        Assert.Equal(1.25f, Frame());
    }
}
