using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering;
using System.IO;
using BepInEx;
using RoR2;
using R2API;
using R2API.Utils;

namespace DoommandoMod
{
    [BepInDependency("com.bepis.r2api")]
    [BepInPlugin("com.Garterio.Doommando", "Doommando", "1.1.0")]
    [R2APISubmoduleDependency(nameof(PrefabAPI), nameof(LoadoutAPI), nameof(SurvivorAPI), nameof(ResourcesAPI))]
    public class DoommandoMod : BaseUnityPlugin
    {
        /// <summary>
        /// Both providers are registered before the catalog hook is attached, so their assets can
        /// be loaded when AddDoommando runs.
        /// </summary>
        private void Awake()
        {
            // The name is the assembly's resource namespace plus the embedded file name, and it
            // must match the embedded resource exactly.
            using (Stream assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DoommandoMod." + "doommando"))
            {
                var bundle = AssetBundle.LoadFromStream(assetStream);
                // The "@DoommandoMod" prefix is the key that the Resources.Load paths use to reach
                // this bundle, so the two must match exactly.
                var provider = new AssetBundleResourcesProvider("@DoommandoMod", bundle);
                ResourcesAPI.AddProvider(provider);
            }
            
            using (Stream assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DoommandoMod." + "doommandoicon"))
            {
                var bundle = AssetBundle.LoadFromStream(assetStream);
                var provider = new AssetBundleResourcesProvider("@DoommandoSprite", bundle);
                ResourcesAPI.AddProvider(provider);
            }

            // The hook calls orig() first so that the survivor catalog is filled before
            // AddDoommando looks up Commando; running it earlier would find no survivor
            // definition.
            On.RoR2.SurvivorCatalog.Init += (orig) =>
            {
                orig();
                AddDoommando();
            };
        }

        private void AddDoommando()
        {
            // First, we need to access the default survivor's (Commando) body prefab.

            var commandoDef = SurvivorCatalog.GetSurvivorDef(SurvivorIndex.Commando);
            // The skin is attached to Commando's own body prefab, so it shows up as a Commando
            // skin rather than as a new survivor.
            GameObject commandoPrefab = commandoDef.bodyPrefab;

            // Then, we get the Renderer components from it.

            Renderer[] commandoRenderers = commandoPrefab.GetComponentsInChildren<Renderer>();
            
            // Now we need to get the ModelSkinController component to add the skin to.

            ModelSkinController skinController = commandoPrefab.GetComponentInChildren<ModelSkinController>();
            
            // The root GameObject for your skin. It must be the same GameObject that model.mdl's ModelSkinController component lives on.

            GameObject rootObject = skinController.gameObject;

            // Now, we create the information needed on the Skin.

            LoadoutAPI.SkinDefInfo skinDefInfo = new LoadoutAPI.SkinDefInfo
            {
                Icon = Resources.Load<Sprite>("@DoommandoSprite:Assets/doommando.png"),  // The skin's icon. It can be null, but the icon will be blank (unless overwritten by another mod).

                // NameToken can't be null. The name appears on the Skins menu.
                Name = "Doommando", // The skin's name token. If using modded language, please make sure the token is uppercase.
                
                NameToken = "Doommando",

                // The root GameObject for your skin. It must be the same GameObject that model.mdl's ModelSkinController component lives on.
                RootObject = rootObject,

                // The skins that will be used as a base for creating this skin.
                // Put, at minimum, the "base skin" that the game itself uses as the first skin any character model has.
                BaseSkins = new SkinDef[] { skinController.skins[0] },
                
                // The name (token) of what unlocks this skin.
                UnlockableName = "",

                // The GameObjects that will be activated/deactivated when this skin is used. You would use this most commonly to
                // change the overall shape/silhouette of a character.
                GameObjectActivations = new SkinDef.GameObjectActivation[]
                {

                },

                // What renderer gets what material in this skin.
                RendererInfos = new CharacterModel.RendererInfo[]
                {
                    new CharacterModel.RendererInfo
                    {
                        // The indices 2, 0 and 1 depend on the child order returned by
                        // GetComponentsInChildren on Commando's prefab. Each index here must match
                        // the renderer given the same mesh in MeshReplacements.
                        defaultMaterial = Resources.Load<Material>("@DoommandoMod:Assets/DoommandoMat.mat"),
                        renderer = commandoRenderers[2],
                        defaultShadowCastingMode = ShadowCastingMode.On,
                        ignoreOverlays = false
                    },
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = Resources.Load<Material>("@DoommandoMod:Assets/PistolMat.mat"),
                        renderer = commandoRenderers[0],
                        defaultShadowCastingMode = ShadowCastingMode.On,
                        ignoreOverlays = false
                    },
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = Resources.Load<Material>("@DoommandoMod:Assets/PistolMat.mat"),
                        renderer = commandoRenderers[1],
                        defaultShadowCastingMode = ShadowCastingMode.On,
                        ignoreOverlays = false
                    }
                },
                
                // The SkinDef-exclusive property for changing what mesh is used on a certain renderer.
                MeshReplacements = new SkinDef.MeshReplacement[]
                {
                    new SkinDef.MeshReplacement
                    {
                        // This lists the same renderers as RendererInfos, so each replaced mesh
                        // gets the material meant for it.
                        mesh = Resources.Load<Mesh>("@DoommandoMod:Assets/Doommando.mesh"),
                        renderer = commandoRenderers[2]
                    },
                    new SkinDef.MeshReplacement
                    {
                        mesh = Resources.Load <Mesh>("@DoommandoMod:Assets/uacpistol0.mesh"),
                        renderer = commandoRenderers[0]
                    },
                    new SkinDef.MeshReplacement
                    {
                        mesh = Resources.Load <Mesh>("@DoommandoMod:Assets/uacpistol1.mesh"),
                        renderer = commandoRenderers[1]
                    }
                },

                ProjectileGhostReplacements = new SkinDef.ProjectileGhostReplacement[]
                {

                },

                // Only relevant if this skin is for a drone.
                MinionSkinReplacements = new SkinDef.MinionSkinReplacement[]
                {

                }
            };

            // Finally, we create a new SkinDef with our specified properties, and add it to the game.

            // Resizes the SkinController's skins array to be one larger, to incorporate the new skin.
            Array.Resize(ref skinController.skins, skinController.skins.Length + 1);
            // The new skin takes the last slot, so existing skins keep their indices. For example,
            // two skins grow to three and this one lands at index 2, while index 0 stays the base
            // skin.
            skinController.skins[skinController.skins.Length - 1] = LoadoutAPI.CreateNewSkinDef(skinDefInfo);


            // And finally, we need to update the BodyCatalog's skins for this body so it can actually use that SkinDef.

            var allCharBodySkins = typeof(BodyCatalog).GetFieldValue<SkinDef[][]>("skins");
            // Array.Resize allocates a new array, so the per-body skin table still points at the
            // old, shorter one until this slot is replaced.
            allCharBodySkins[BodyCatalog.FindBodyIndex(commandoPrefab)] = skinController.skins;
            typeof(BodyCatalog).SetFieldValue("skins", allCharBodySkins);
        }
        
    }
}
