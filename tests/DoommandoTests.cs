/*
 * xUnit checks on the Doommando plugin, which the static constructor adds once so that its Awake
 * runs before either test. One test expects each bundle prefix to serve its own assets. The other
 * runs SurvivorCatalog.Init and expects a second Commando skin built from those assets.
 */
using System.Linq;
using RoR2;
using UnityEngine;
using Xunit;

public class DoommandoTests
{
    // BepInEx's loader adds the plugin once, which sends it Awake.
    static DoommandoTests() => new GameObject("BepInEx_Manager").AddComponent<DoommandoMod.DoommandoMod>();

    [Fact]
    public void AwakeServesEachBundleUnderItsOwnPrefix()
    {
        Assert.Equal("DoommandoMat", Resources.Load<Material>("@DoommandoMod:Assets/DoommandoMat.mat").name);
        Assert.Equal("doommando", Resources.Load<Sprite>("@DoommandoSprite:Assets/doommando.png").name);
        // The sprite bundle does not list this path, so it gives null; a prefix reaches only its
        // own bundle.
        Assert.Null(Resources.Load<Mesh>("@DoommandoSprite:Assets/Doommando.mesh"));
    }

    [Fact]
    public void SurvivorCatalogInitGivesCommandoTheDoommandoSkin()
    {
        SurvivorCatalog.Init();

        var commandoPrefab = SurvivorCatalog.GetSurvivorDef(SurvivorIndex.Commando).bodyPrefab;
        var skins = commandoPrefab.GetComponentInChildren<ModelSkinController>().skins;
        // BodyCatalog keeps the array it read during Init, so this passes only if the added skin
        // is in that array too.
        Assert.Equal(skins, BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(commandoPrefab)));
        Assert.Equal(2, skins.Length);
        var doommando = skins[1];
        Assert.Equal(("Doommando", "doommando", skins[0]), (doommando.nameToken, doommando.icon.name, doommando.baseSkins.Single()));
        Assert.Equal(new[] { "CommandoMesh DoommandoMat", "GunMeshL PistolMat", "GunMeshR PistolMat" },
            doommando.rendererInfos.Select(info => $"{info.renderer.gameObject.name} {info.defaultMaterial.name}"));
        Assert.Equal(new[] { "CommandoMesh Doommando", "GunMeshL uacpistol0", "GunMeshR uacpistol1" },
            doommando.meshReplacements.Select(replacement => $"{replacement.renderer.gameObject.name} {replacement.mesh.name}"));
    }
}
