/*
 * Dispatches presses on the menu's main button list. A press runs a one-shot action once, or flips
 * a togglable button on or off. Enabled togglable buttons sit in toggledButtons, and a coroutine
 * started through CoroutineManager calls their actions every frame until the list empties.
 */
using Quasar_Menu.UIModule.TheButtons;
using Quasar_Menu.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Quasar_Menu.Main
{
    public class Main
    {
        /// <summary>
        /// Set while RunToggledButtons is looping, so enabling more buttons reuses the running
        /// coroutine instead of starting a second one.
        /// </summary>
        private static bool isRunning = false;
        public static List<ButtonInfo> toggledButtons = new List<ButtonInfo>();
        public static ButtonInfo[] GetButtons()
        {
            return Buttons.buttons;

        }
        /// <summary>
        /// Each frame it invokes every enabled togglable button. It loops over a ToList copy so
        /// that actions which toggle buttons can change toggledButtons without breaking the
        /// enumeration. Once the list is empty it clears isRunning, so the next enable starts a
        /// fresh coroutine.
        /// </summary>
        public static IEnumerator RunToggledButtons()
        {
            isRunning = true;

            while (toggledButtons.Count > 0)
            {
                foreach (ButtonInfo button in toggledButtons.ToList())
                {
                    if (button != null && button.isEnabled && button.Togglable)
                        InvokeButton(button, false);
                }
                yield return null;
            }

            isRunning = false;
        }

        public static void ToggleButton(string name, bool playAudio = true)
        {
            ButtonInfo selButton = null;

            // Names match case-insensitively, and the first match in Buttons.buttons wins. A name
            // that matches no button does nothing.
            foreach (ButtonInfo button in GetButtons())
            {
                if (button.buttonName.ToLower() == name.ToLower())
                {
                    selButton = button;
                    break;
                }
            }

            if (selButton == null)
                return;
            if (selButton.Togglable)
            {
                // Enabling adds the button once and makes sure the coroutine is running. Disabling
                // runs disableAction a single time before removing the button, so the per-frame
                // loop never calls it again.
                selButton.isEnabled = !selButton.isEnabled;

                if (selButton.isEnabled)
                {
                    if (!toggledButtons.Contains(selButton))
                    {
                        if (playAudio)
                            GorillaTagger.Instance.offlineVRRig.PlayHandTapLocal(67, false, 0.25f);
                        toggledButtons.Add(selButton);
                    }
                    if (!isRunning)
                        CoroutineManager.RunCoroutine(RunToggledButtons());
                }
                else
                {
                    if (toggledButtons.Contains(selButton))
                    {
                        if (playAudio)
                            GorillaTagger.Instance.offlineVRRig.PlayHandTapLocal(67, false, 0.25f);
                        InvokeButton(selButton, true);
                        toggledButtons.Remove(selButton);
                    }

                }
                return;
            }
            if (playAudio)
                GorillaTagger.Instance.offlineVRRig.PlayHandTapLocal(67, false, 0.25f);
            // Non-togglable buttons run their action once per press and are never added to
            // toggledButtons.
            InvokeButton(selButton, false); // not stated as togglable so leave false
        }


        /// <summary>
        /// The disabling flag chooses disableAction over buttonAction. Exceptions are swallowed, so
        /// a throwing action cannot escape into RunToggledButtons' loop.
        /// </summary>
        public static void InvokeButton(ButtonInfo button, bool disabling)
        {
            try
            {
                if (disabling)
                {
                    button?.disableAction?.Invoke();
                    return;
                }
                button?.buttonAction?.Invoke();

            }
            catch (Exception)
            {
            }
        }

    }
}
