// Plain stand-in for Unity's engine (UnityEngine), which is not to be had here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object { public string name; }
    public class Component : Object { public GameObject gameObject; }
    public class MonoBehaviour : Component { }
    public class Renderer : Component { }
    public class Sprite : Object { }
    public class Material : Object { }
    public class Mesh : Object { }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        readonly List<GameObject> children = new List<GameObject>();

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            parent?.children.Add(this);
        }

        // As Unity does, a new component is sent its Awake at once.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        public T[] GetComponentsInChildren<T>() => components.OfType<T>().Concat(children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
    }

    // Reads a plain-text placeholder bundle: the asset paths it holds, one a line.
    public class AssetBundle
    {
        string[] assetNames;

        public static AssetBundle LoadFromStream(Stream stream)
        {
            using (var reader = new StreamReader(stream))
                return new AssetBundle { assetNames = reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries) };
        }

        public Object LoadAsset(string name, Type type)
        {
            if (Array.IndexOf(assetNames, name) < 0) return null;
            // Every listed name gives a new, empty object of whatever type is asked for. Unity
            // instead returns the asset stored in the bundle, or null when that asset is not of
            // the type asked for.
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileNameWithoutExtension(name);
            return asset;
        }
    }

    public static class Resources
    {
        // R2API's replacement detours this, as R2API detours Resources.Load.
        internal static Func<string, Type, Object> load = (path, type) => null;
        public static T Load<T>(string path) where T : Object => (T)load(path, typeof(T));
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}
