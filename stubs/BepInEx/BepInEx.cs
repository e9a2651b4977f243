/*
 * Stand-in for the BepInEx plug-in loader: the attribute that names a plug-in and the base class
 * it derives from.
 */
using System;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
    }
}
