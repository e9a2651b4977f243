/*
 * Does the host's part: loads the plug-in as BepInEx would, adds two buttons as a mod would, presses
 * them while stepping frames, and ends with another mod's download, which Anti_Rat blocks.
 */
using System;
using System.Net;
using Quasar_Menu;
using Quasar_Menu.UIModule.TheButtons;
using UnityEngine;

namespace example
{
    public class Program
    {
        public static void Main()
        {
            new GameObject("Plugin").AddComponent<Plugin>();

            Buttons.buttons = new[]
            {
                new ButtonInfo { buttonName = "Say Hello", buttonAction = () => Console.WriteLine("One-shot: hello") },
                new ButtonInfo { buttonName = "Fly", Togglable = true, buttonAction = () => Console.WriteLine("Togglable: flying this frame"), disableAction = () => Console.WriteLine("Togglable: landed") }
            };

            Quasar_Menu.Main.Main.ToggleButton("Say Hello");
            Quasar_Menu.Main.Main.ToggleButton("Fly");
            for (int frame = 1; frame <= 3; frame++)
            {
                Console.WriteLine($"Frame {frame}");
                MonoBehaviour.RunFrame();
            }
            Quasar_Menu.Main.Main.ToggleButton("Fly");
            MonoBehaviour.RunFrame();

            new WebClient().DownloadFile("http://localhost:8080/payload.exe", "payload.exe");
        }
    }
}
