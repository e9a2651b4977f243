/*
 * The class BepInEx loads. Its Awake applies every Harmony patch of this assembly and adds the
 * CoroutineManager that runs the togglable buttons.
 */
using BepInEx;
using HarmonyLib;
using Quasar_Menu.Utils;

namespace Quasar_Menu
{
    [BepInPlugin(GUID, "Quasar_Menu", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        public const string GUID = "Quasar_Menu";

        private void Awake()
        {
            new Harmony(GUID).PatchAll();
            gameObject.AddComponent<CoroutineManager>();
        }
    }
}
