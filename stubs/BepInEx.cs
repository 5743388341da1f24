// Stand-in for BepInEx, the plug-in loader: the base class and attributes that the plug-in names.
using System;
using UnityEngine;

namespace BepInEx
{
    public abstract class BaseUnityPlugin : MonoBehaviour { }

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version) { }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags { HardDependency }

        public BepInDependency(string guid, DependencyFlags flags) { }
    }
}
