// BepInEx adds the plugin, the game starts its survivor catalog; then Commando's skins are printed.
using System;
using RoR2;
using UnityEngine;

// AddComponent sends the plugin its Awake at once, so anything Awake registers is in place before
// Init runs.
new GameObject("BepInEx_Manager").AddComponent<DoommandoMod.DoommandoMod>();
SurvivorCatalog.Init();

var commandoPrefab = SurvivorCatalog.GetSurvivorDef(SurvivorIndex.Commando).bodyPrefab;
foreach (var skin in BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(commandoPrefab)))
{
    Console.WriteLine($"{skin.nameToken} (icon: {skin.icon?.name ?? "none"})");
    foreach (var info in skin.rendererInfos)
        Console.WriteLine($"  {info.renderer.gameObject.name}: material {info.defaultMaterial.name}, mesh {Array.Find(skin.meshReplacements, replacement => replacement.renderer == info.renderer).mesh?.name}");
}
