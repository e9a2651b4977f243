/*
 * Matches Main's toggle and dispatch logic, but over one page of Buttons.buttonsTab chosen by
 * buttonsPage. It keeps its own toggledButtons list, isRunning flag and RunToggledButtons
 * coroutine, so buttons toggled here loop separately from those toggled through Main. Every press
 * on a button here plays the hand-tap sound, because there is no option to turn it off.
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
    public class TabMain
    {
        /// <summary>
        /// Index into Buttons.buttonsTab. The default of 2 selects the third page.
        /// </summary>
        public static int buttonsPage = 2;
        private static bool isRunning = false;
        public static List<ButtonInfo> toggledButtons = new List<ButtonInfo>();

        public static ButtonInfo[] GetButtons()
        {
            // Returns the page only when it exists. For example, if buttonsTab holds two pages,
            // index 2 is out of range and the method returns null.
            if (Buttons.buttonsTab != null && Buttons.buttonsTab.Length > buttonsPage)
                return Buttons.buttonsTab[buttonsPage];
            return null;

        }
        public static IEnumerator RunToggledButtons()
        {
            isRunning = true;

            // Runs once per frame while any button here stays enabled, iterating a copy so actions
            // can change the list mid-frame.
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
        public static void ToggleButton(string name)
        {
            ButtonInfo selButton = null;

            // A missing page holds no buttons, and a name that matches no button does nothing.
            foreach (ButtonInfo button in GetButtons() ?? new ButtonInfo[0])
            {
                if (button.buttonName.ToLower() == name.ToLower())
                {
                    selButton = button;
                    break;
                }
            }

            if (selButton == null)
                return;
            // A togglable button flips state. Enabling adds it and starts this class's coroutine
            // if needed. Disabling runs disableAction once and then drops the button from the
            // loop.
            if (selButton.Togglable)
            {
                selButton.isEnabled = !selButton.isEnabled;

                if (selButton.isEnabled)
                {
                    if (!toggledButtons.Contains(selButton))
                    {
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
                        GorillaTagger.Instance.offlineVRRig.PlayHandTapLocal(67, false, 0.25f);
                        InvokeButton(selButton, true);
                        toggledButtons.Remove(selButton);
                    }

                }
            }
            else
            {
                GorillaTagger.Instance.offlineVRRig.PlayHandTapLocal(67, false, 0.25f);
                InvokeButton(selButton, false); // not stated as togglable so leave false
            }
        }


        /// <summary>
        /// Exceptions from either action are swallowed, which keeps a failing button from ending
        /// this class's per-frame loop.
        /// </summary>
        public static void InvokeButton(ButtonInfo button, bool disabling)
        {
            try
            {
                if (disabling)
                {

                    button?.disableAction?.Invoke();
                }
                else
                {

                    button?.buttonAction?.Invoke();
                }
            }
            catch
            {
            }
        }

    }
}
