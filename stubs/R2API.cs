// Small working replacement for R2API, the modding API, which is not to be had here.
using System;
using System.Collections.Generic;
using System.Reflection;
using RoR2;
using UnityEngine;

namespace R2API
{
    public static class PrefabAPI { }
    public static class SurvivorAPI { }

    public class AssetBundleResourcesProvider
    {
        internal readonly string modPrefix;
        internal readonly AssetBundle bundle;
        public AssetBundleResourcesProvider(string modPrefix, AssetBundle bundle) { this.modPrefix = modPrefix; this.bundle = bundle; }
    }

    public static class ResourcesAPI
    {
        static readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        // A path "@Prefix:asset path" is served from the bundle added under that prefix; any other goes on to Unity.
        static ResourcesAPI()
        {
            var orig = Resources.load;
            Resources.load = (path, type) => bundles.TryGetValue(path.Split(':')[0], out var bundle)
                ? bundle.LoadAsset(path.Substring(path.IndexOf(':') + 1), type)
                : orig(path, type);
        }

        public static void AddProvider(AssetBundleResourcesProvider provider) => bundles[provider.modPrefix] = provider.bundle;
    }

    public static class LoadoutAPI
    {
        public struct SkinDefInfo
        {
            public string Name, NameToken, UnlockableName;
            public Sprite Icon;
            public GameObject RootObject;
            public SkinDef[] BaseSkins;
            public CharacterModel.RendererInfo[] RendererInfos;
            public SkinDef.MeshReplacement[] MeshReplacements;
            public SkinDef.GameObjectActivation[] GameObjectActivations;
            public SkinDef.ProjectileGhostReplacement[] ProjectileGhostReplacements;
            public SkinDef.MinionSkinReplacement[] MinionSkinReplacements;
        }

        /// <summary>
        /// This stub copies only the name, token, icon, base skins, renderer infos and mesh
        /// replacements. R2API's CreateNewSkinDef also sets the root object, the unlockable, the
        /// object activations and the ghost and minion replacements.
        /// </summary>
        public static SkinDef CreateNewSkinDef(SkinDefInfo skin) => new SkinDef
        {
            name = skin.Name,
            nameToken = skin.NameToken,
            icon = skin.Icon,
            baseSkins = skin.BaseSkins,
            rendererInfos = skin.RendererInfos,
            meshReplacements = skin.MeshReplacements
        };
    }
}

namespace R2API.Utils
{
    public class R2APISubmoduleDependency : Attribute { public R2APISubmoduleDependency(params string[] submodules) { } }

    public static class Reflection
    {
        const BindingFlags AnyStatic = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public static T GetFieldValue<T>(this Type type, string name) => (T)type.GetField(name, AnyStatic).GetValue(null);
        public static void SetFieldValue<T>(this Type type, string name, T value) => type.GetField(name, AnyStatic).SetValue(null, value);
    }
}
