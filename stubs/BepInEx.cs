// Plain stand-in for BepInEx, the mod loader, which is not to be had here.
using System;
using UnityEngine;

namespace BepInEx
{
    public class BaseUnityPlugin : MonoBehaviour { }
    /// <summary>
    /// Keeps no GUID, name or version, unlike BepInEx.
    /// </summary>
    public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }
    public class BepInDependency : Attribute { public BepInDependency(string dependencyGuid) { } }
}
