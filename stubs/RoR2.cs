// Plain stand-in for Risk of Rain 2's game code (RoR2), which is not to be had here.
using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace RoR2
{
    public enum SurvivorIndex { Commando }
    public class SurvivorDef { public GameObject bodyPrefab; }
    public class ModelSkinController : MonoBehaviour { public SkinDef[] skins; }
    public class CharacterModel { public struct RendererInfo { public Material defaultMaterial; public Renderer renderer; public ShadowCastingMode defaultShadowCastingMode; public bool ignoreOverlays; } }

    public class SkinDef : UnityEngine.Object
    {
        public string nameToken;
        public Sprite icon;
        public SkinDef[] baseSkins;
        public CharacterModel.RendererInfo[] rendererInfos = new CharacterModel.RendererInfo[0];
        public MeshReplacement[] meshReplacements = new MeshReplacement[0];

        public struct GameObjectActivation { }
        public struct MeshReplacement { public Mesh mesh; public Renderer renderer; }
        public struct ProjectileGhostReplacement { }
        public struct MinionSkinReplacement { }
    }

    public static class BodyCatalog
    {
        static GameObject[] bodyPrefabs;
        static SkinDef[][] skins;

        public static int FindBodyIndex(GameObject bodyPrefab) => Array.IndexOf(bodyPrefabs, bodyPrefab);
        public static SkinDef[] GetBodySkins(int bodyIndex) => skins[bodyIndex];

        internal static void Init(params GameObject[] prefabs)
        {
            bodyPrefabs = prefabs;
            skins = Array.ConvertAll(prefabs, prefab => prefab.GetComponentInChildren<ModelSkinController>().skins);
        }
    }

    public static class SurvivorCatalog
    {
        static SurvivorDef[] survivorDefs;

        public static SurvivorDef GetSurvivorDef(SurvivorIndex survivorIndex) => survivorDefs[(int)survivorIndex];

        // The game's call at start; the hooks on On.RoR2.SurvivorCatalog.Init run around it.
        public static void Init() => On.RoR2.SurvivorCatalog.Run(() =>
        {
            // This stub builds only Commando's body, with one default skin and three renderer
            // objects. The game builds every survivor from its own assets.
            var commandoBody = new GameObject("CommandoBody");
            var model = new GameObject("mdlCommandoDualies", commandoBody);
            model.AddComponent<ModelSkinController>().skins = new[] { new SkinDef { name = "skinCommandoDefault", nameToken = "DEFAULT_SKIN" } };
            foreach (var rendererName in new[] { "GunMeshL", "GunMeshR", "CommandoMesh" })
                new GameObject(rendererName, model).AddComponent<Renderer>();
            BodyCatalog.Init(commandoBody);
            survivorDefs = new[] { new SurvivorDef { bodyPrefab = commandoBody } };
        });
    }
}
