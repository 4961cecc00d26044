/*
 * Runs the splash screen in a real message loop. It checks that the welcome is the only message
 * box, and that it appears while MainScreen is open and the splash is hidden. It then checks that
 * closing MainScreen ends the program.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriviNex.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashOpensMainScreenAndWelcomesTheUser_ClosingItEndsTheProgram()
        {
            var splash = new SplashScreen();
            MainScreen main = null;
            bool splashVisible = true;
            var started = DateTime.Now;

            var boxes = Ui.Run(splash, () =>
            {
                main = Application.OpenForms.OfType<MainScreen>().Single();
                splashVisible = splash.Visible;
                // The close is posted rather than called directly, because this callback runs
                // before Ui.Run closes the welcome box.
                main.BeginInvoke(new Action(main.Close));
            });

            Assert.Equal(new[] { "Welcome: " + Environment.UserName + ": Welcome, ZendeVia's Utility Loaded Successfully..." }, boxes);
            Assert.NotNull(main);
            Assert.False(splashVisible);
            Assert.True(main.IsDisposed);
            // Ui.Run would stop the loop at 60 seconds, so the splash's handoff must end well
            // before that.
            Assert.InRange((DateTime.Now - started).TotalSeconds, 9, 30);
        }
    }
}
