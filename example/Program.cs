// The host's part: BepInEx starts Plugin, the game puts SUIT on a player, a frame runs per STATE.
using System;
using GameNetcodeStuff;
using LeafModel;
using ModelReplacement;
using UnityEngine;

new GameObject().AddComponent<Plugin>();
GameObject player = new GameObject();
Animator body = player.AddComponent<Animator>();
player.AddComponent<PlayerControllerB>().playerBodyAnimator = body;
BodyReplacementBase replacement = ModelReplacementAPI.SetPlayerSuit(player, args[0]);
Console.WriteLine("Suit " + args[0] + " gets " + (replacement?.GetType().Name ?? "the default body"));

int speed = Animator.StringToHash("speed");
foreach (string state in replacement == null ? new string[0] : args[1..]) {
    body.SetBool(Animator.StringToHash(state), true);
    replacement.LateUpdate();
    body.SetBool(Animator.StringToHash(state), false);
    Console.WriteLine(state + ": wing speed " + replacement.replacementModel.GetComponentInChildren<Animator>().GetFloat(speed)
        + ", shadow " + replacement.replacementModelShadow.GetComponentInChildren<Animator>().GetFloat(speed));
}
