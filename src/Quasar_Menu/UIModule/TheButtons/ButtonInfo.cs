/*
 * One menu button: its name, whether it toggles, whether it is on, and the actions a press runs.
 */
using System;

namespace Quasar_Menu.UIModule.TheButtons
{
    public class ButtonInfo
    {
        public string buttonName;
        public bool Togglable;
        public bool isEnabled;
        public Action buttonAction;
        public Action disableAction;
    }
}
