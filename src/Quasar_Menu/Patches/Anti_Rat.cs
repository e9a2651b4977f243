/*
 * Harmony prefix on WebClient.DownloadFile that prints the requested address and file name, beeps,
 * and returns false so the real download never runs.
 */
using HarmonyLib;
using UnityEngine;

namespace Quasar_Menu.Patches
{
    [HarmonyPatch(typeof(System.Net.WebClient), "DownloadFile", new[] { typeof(string), typeof(string) })]
    public class Anti_Rat
    {
        public static bool Prefix(string address, string fileName)
        {
            System.Console.WriteLine($"Download Blocked From Address: \"{address}\" File Name: \"{fileName}\"");
            System.Console.Beep();
            return false;
        }
    }
}
