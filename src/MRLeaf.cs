/*
 * Provides the Leaf prefab as a body replacement and animates its wings. After the base late
 * update each frame, it picks a wing speed from the player's sprint, jump, fall and walk state. It
 * then writes that speed to the first Animator found under both the replacement model and its
 * shadow copy.
 */
using ModelReplacement;
using UnityEngine;

namespace LeafModel {
    /// Leaf body replacement that drives the wing animators of the model and its shadow.
    public class MRLeaf : BodyReplacementBase {
        /// <summary>
        /// Parameter hashes are computed once, so the per-frame GetBool and SetFloat calls skip
        /// string hashing.
        /// </summary>
        private static readonly int SpeedParam = Animator.StringToHash("speed");
        private static readonly int WalkingParam = Animator.StringToHash("Walking");
        private static readonly int SprintingParam = Animator.StringToHash("Sprinting");
        private static readonly int JumpingParam = Animator.StringToHash("Jumping");
        private static readonly int FallParam = Animator.StringToHash("FallNoJump");

        /// <summary>
        /// Looked up lazily in LateUpdate and cached; until a model exists, the lookup is retried
        /// every frame.
        /// </summary>
        private Animator wingAnimator;
        private Animator shadowWingAnimator;

        protected override GameObject LoadAssetsAndReturnModel() {
            // Needs Assets.Load to have set MainAssetBundle, and needs a GameObject named Leaf in
            // that bundle.
            return Assets.MainAssetBundle.LoadAsset<GameObject>("Leaf");
        }

        public override void LateUpdate() {
            base.LateUpdate();

            // Wing speed follows locomotion: faster when sprinting or airborne,
            // slower when walking, zero otherwise.
            float wingSpeed = 0f;
            // With no controller or no body animator, wingSpeed stays 0 and the wings are stopped.
            Animator bodyAnimator = controller != null ? controller.playerBodyAnimator : null;
            if (bodyAnimator != null) {
                // Any of these flags takes priority over walking, so a player who is both walking
                // and sprinting gets 1.25, not 0.45.
                if (controller.isSprinting || bodyAnimator.GetBool(SprintingParam)
                    || bodyAnimator.GetBool(JumpingParam) || bodyAnimator.GetBool(FallParam)) {
                    wingSpeed = 1.25f;
                } else if (bodyAnimator.GetBool(WalkingParam)) {
                    wingSpeed = 0.45f;
                }
            }

            if (wingAnimator == null && replacementModel != null) {
                wingAnimator = replacementModel.GetComponentInChildren<Animator>();
            }
            if (shadowWingAnimator == null && replacementModelShadow != null) {
                shadowWingAnimator = replacementModelShadow.GetComponentInChildren<Animator>();
            }

            // An Animator with no controller assigned is skipped, so SetFloat is only called when
            // a controller is present.
            if (wingAnimator != null && wingAnimator.runtimeAnimatorController != null) {
                wingAnimator.SetFloat(SpeedParam, wingSpeed);
            }
            // The shadow gets the same speed so its wing motion matches the visible model.
            if (shadowWingAnimator != null && shadowWingAnimator.runtimeAnimatorController != null) {
                shadowWingAnimator.SetFloat(SpeedParam, wingSpeed);
            }
        }
    }
}
