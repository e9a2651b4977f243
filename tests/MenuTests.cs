/*
 * Starts the plug-in as the loader does and presses buttons through Main and TabMain, stepping the
 * host's frames with RunFrame. The menu's state is static, so the tests run one at a time.
 */
using System;
using System.IO;
using System.Net;
using Quasar_Menu;
using Quasar_Menu.Main;
using Quasar_Menu.UIModule.TheButtons;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    public class MenuTests
    {
        static MenuTests()
        {
            // Runs once, before the first test: AddComponent calls Plugin's Awake, which applies
            // the patches and adds the CoroutineManager whose Awake sets the static instance that
            // every later press relies on.
            new GameObject("Plugin").AddComponent<Plugin>();
        }

        [Fact]
        public void OneShotRunsOnceWhateverTheCaseAndIsNeverKept()
        {
            int runs = 0;
            ButtonInfo hello = new ButtonInfo { buttonName = "Say Hello", buttonAction = () => runs++ };
            Buttons.buttons = new[] { hello };

            // The name is expected to match regardless of case, and a name that matches no button
            // is expected to be ignored without throwing.
            Quasar_Menu.Main.Main.ToggleButton("say HELLO");
            Quasar_Menu.Main.Main.ToggleButton("Nothing");
            MonoBehaviour.RunFrame();

            Assert.Equal(1, runs);
            Assert.DoesNotContain(hello, Quasar_Menu.Main.Main.toggledButtons);
        }

        [Fact]
        public void TogglableRunsEveryFrameUntilTurnedOff()
        {
            int runs = 0, disables = 0;
            ButtonInfo fly = new ButtonInfo { buttonName = "Fly", Togglable = true, buttonAction = () => runs++, disableAction = () => disables++ };
            Buttons.buttons = new[] { fly };

            // Starting a coroutine steps it to its first yield at once, so the press itself gives
            // one run; the two frames bring it to 3.
            Quasar_Menu.Main.Main.ToggleButton("Fly");
            Assert.Equal(1, runs);
            MonoBehaviour.RunFrame();
            MonoBehaviour.RunFrame();
            Assert.Equal(3, runs);

            // The second press turns the button off: no further frame adds a run, and the disable
            // action runs exactly once.
            Quasar_Menu.Main.Main.ToggleButton("Fly");
            MonoBehaviour.RunFrame();
            MonoBehaviour.RunFrame();
            Assert.Equal(3, runs);
            Assert.Equal(1, disables);
            Assert.Empty(Quasar_Menu.Main.Main.toggledButtons);

            // The loop has ended, so turning it on again starts a new one.
            Quasar_Menu.Main.Main.ToggleButton("Fly");
            MonoBehaviour.RunFrame();
            Quasar_Menu.Main.Main.ToggleButton("Fly");
            MonoBehaviour.RunFrame();
            Assert.Equal(5, runs);
        }

        [Fact]
        public void ThrowingActionDoesNotStopTheLoop()
        {
            int runs = 0;
            Buttons.buttons = new[]
            {
                new ButtonInfo { buttonName = "Broken", Togglable = true, buttonAction = () => throw new InvalidOperationException() },
                new ButtonInfo { buttonName = "Fly", Togglable = true, buttonAction = () => runs++ }
            };

            // The test expects two runs of Fly, one for each of the two frames it was on. Broken
            // throws on every step, yet Fly must keep running and RunFrame must not throw. With
            // two runs from two frames, Fly's own press may add none.
            Quasar_Menu.Main.Main.ToggleButton("Broken");
            Quasar_Menu.Main.Main.ToggleButton("Fly");
            MonoBehaviour.RunFrame();
            MonoBehaviour.RunFrame();
            Quasar_Menu.Main.Main.ToggleButton("Broken");
            Quasar_Menu.Main.Main.ToggleButton("Fly");
            MonoBehaviour.RunFrame();

            Assert.Equal(2, runs);
        }

        [Fact]
        public void PlayAudioFalsePlaysNoHandTap()
        {
            Buttons.buttons = new[]
            {
                new ButtonInfo { buttonName = "Say Hello" },
                new ButtonInfo { buttonName = "Fly", Togglable = true }
            };
            // The stub rig prints its hand-tap sound to the console, so capturing Console.Out
            // shows whether a press played one.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Quasar_Menu.Main.Main.ToggleButton("Say Hello", false);
                Quasar_Menu.Main.Main.ToggleButton("Fly", false);
                Quasar_Menu.Main.Main.ToggleButton("Fly", false);
                MonoBehaviour.RunFrame();
                // With the second argument false, no press, whether one-shot, on or off, may print
                // anything.
                Assert.Equal("", output.ToString());
                Quasar_Menu.Main.Main.ToggleButton("Say Hello");
                Assert.Contains("Hand tap", output.ToString());
            }
            finally
            {
                // Restores the real console even when an assertion fails, so later tests and the
                // runner do not write into the discarded StringWriter.
                Console.SetOut(console);
            }
        }

        [Fact]
        public void TabMainPressesTheChosenPageWithItsOwnList()
        {
            int runs = 0, otherRuns = 0;
            ButtonInfo fly = new ButtonInfo { buttonName = "Fly", Togglable = true, buttonAction = () => runs++ };
            Buttons.buttonsTab = new[]
            {
                new[] { new ButtonInfo { buttonName = "Fly", Togglable = true, buttonAction = () => otherRuns++ } },
                new[] { fly }
            };
            Buttons.buttons = new ButtonInfo[0];
            // Page 1 selects the second inner array, so only fly may run; page 0's button of the
            // same name must stay untouched.
            TabMain.buttonsPage = 1;

            TabMain.ToggleButton("Fly");
            MonoBehaviour.RunFrame();
            Assert.Contains(fly, TabMain.toggledButtons);
            Assert.Empty(Quasar_Menu.Main.Main.toggledButtons);
            TabMain.ToggleButton("Fly");
            TabMain.ToggleButton("Nothing");
            MonoBehaviour.RunFrame();

            // One run at the press and one on the first frame; the second frame comes after the
            // button is turned off.
            Assert.Equal(2, runs);
            Assert.Equal(0, otherRuns);
            Assert.Empty(TabMain.toggledButtons);

            // Page 2 is past the end of the two-page table: GetButtons is expected to return null,
            // and pressing is expected not to throw.
            TabMain.buttonsPage = 2;
            Assert.Null(TabMain.GetButtons());
            TabMain.ToggleButton("Fly");
        }

        [Fact]
        public void AntiRatBlocksDownloads()
        {
            // A fresh random name ensures that any file found afterwards can only have come from
            // this download.
            string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".exe");

            new WebClient().DownloadFile("http://localhost:1/payload.exe", fileName);

            Assert.False(File.Exists(fileName));
        }
    }
}
