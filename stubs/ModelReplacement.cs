// Stand-in for ModelReplacementAPI (suit registrations, the body replacement base) and the game's player.
using System;
using System.Collections.Generic;
using GameNetcodeStuff;
using UnityEngine;

namespace ModelReplacement {
    public static class ModelReplacementAPI {
        public static readonly Dictionary<string, Type> SuitRegistrations =
            new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        public static Type Override;

        public static void RegisterSuitModelReplacement(string suitName, Type type) => SuitRegistrations[suitName] = type;

        public static void RegisterModelReplacementOverride(Type type) => Override = type;

        /// The game's part: puts the suit's replacement (the override first) on the player, or returns null.
        public static BodyReplacementBase SetPlayerSuit(GameObject player, string suitName) {
            Type type = Override;
            if (type == null) SuitRegistrations.TryGetValue(suitName, out type);
            return type == null ? null : (BodyReplacementBase)player.AddComponent(type);
        }
    }

    public abstract class BodyReplacementBase : MonoBehaviour {
        public PlayerControllerB controller;
        public GameObject replacementModel;
        public GameObject replacementModelShadow;

        protected abstract GameObject LoadAssetsAndReturnModel();

        protected virtual void Awake() {
            controller = gameObject.GetComponentInChildren<PlayerControllerB>();
            replacementModel = LoadAssetsAndReturnModel();
            replacementModelShadow = LoadAssetsAndReturnModel();
        }

        public virtual void LateUpdate() { }
    }
}

namespace GameNetcodeStuff {
    public class PlayerControllerB : MonoBehaviour {
        public Animator playerBodyAnimator;
        public bool isSprinting;
    }
}
