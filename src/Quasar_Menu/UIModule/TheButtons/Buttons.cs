/*
 * The menu's button tables: buttons is the main list Main presses, buttonsTab the pages TabMain
 * presses. The mods that use the menu fill them.
 */
namespace Quasar_Menu.UIModule.TheButtons
{
    public class Buttons
    {
        public static ButtonInfo[] buttons = new ButtonInfo[0];
        public static ButtonInfo[][] buttonsTab;
    }
}
