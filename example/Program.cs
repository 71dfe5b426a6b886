// The host's part: BepInEx starts Plugin, the game puts SUIT on a player, a frame runs per STATE.
using System;
using GameNetcodeStuff;
using LeafModel;
using ModelReplacement;
using UnityEngine;

// Starts the plug-in, gives a player a body animator and the replacement for the suit named first,
// then for each further argument raises that animator flag for one LateUpdate and prints the wing
// and shadow speed.
new GameObject().AddComponent<Plugin>();
GameObject player = new GameObject();
Animator body = player.AddComponent<Animator>();
// The controller is added before the suit because the replacement's Awake looks it up the moment
// it is added.
player.AddComponent<PlayerControllerB>().playerBodyAnimator = body;
BodyReplacementBase replacement = ModelReplacementAPI.SetPlayerSuit(player, args[0]);
Console.WriteLine("Suit " + args[0] + " gets " + (replacement?.GetType().Name ?? "the default body"));
if (replacement == null) return;

Animator wings = replacement.replacementModel.GetComponentInChildren<Animator>();
Animator shadow = replacement.replacementModelShadow.GetComponentInChildren<Animator>();
int speed = Animator.StringToHash("speed");
foreach (string state in args[1..]) {
    body.SetBool(Animator.StringToHash(state), true);
    replacement.LateUpdate();
    // Cleared so the next state is measured alone.
    body.SetBool(Animator.StringToHash(state), false);
    Console.WriteLine(state + ": wing speed " + wings.GetFloat(speed) + ", shadow " + shadow.GetFloat(speed));
}
