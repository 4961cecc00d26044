/*
 * Tests WingetExecutor.ExecuteCommand by changing PATH. With Ui.Stubs on PATH, it checks a search
 * shown in the screen, the usage text for an unknown verb, and the result when winget cannot be
 * found. With a generated shell script, it checks that heavy output on both streams arrives
 * complete.
 */
using GarleVex;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriviNex.Tests
{
    public class WingetTests
    {
        [Fact]
        public void RunShowsWhatWingetPrintedOnBothStreams()
        {
            var screen = new MainScreen();
            screen.Controls["WingetCommand"].Text = "search vim";
            var output = screen.Controls["WingetOutput"];

            Ui.WithPath(Ui.Stubs, () => Ui.Click(screen, "RunWinget"));

            var lines = output.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // The lines are sorted because stdout and stderr lines may come back in either order.
            Assert.Equal(new[] { "winget search: vim", "winget stand-in: nothing was changed" }, lines.OrderBy(l => l));
        }

        [Fact]
        public void FailuresComeBackAsText()
        {
            // The usage text printed by winget is the entire result, including its trailing
            // newline.
            Assert.Equal("usage: winget search|show|list|install|upgrade|uninstall [arguments]" + Environment.NewLine,
                Ui.WithPath(Ui.Stubs, () => WingetExecutor.ExecuteCommand("frobnicate")));
            // When no winget is on PATH, the failure comes back as returned text rather than as a
            // thrown exception.
            Assert.StartsWith("Exception occurred:", Ui.WithPath("/nonexistent", () => WingetExecutor.ExecuteCommand("search vim")));
        }

        [Fact]
        public void EveryLineOfBothBusyStreamsArrivesWholeAndOnce()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The script prints 300 numbered lines to stdout in the background while it prints 300
            // to stderr, then waits for both.
            File.WriteAllText(Path.Combine(dir, "winget"),
                "#!/bin/sh\nlines() { i=0; while [ $i -lt 300 ]; do i=$((i + 1)); echo \"$1 line $i\"; done; }\nlines out &\nlines err >&2\nwait\n");
            // The script needs execute permission before PATH lookup can start it.
            System.Diagnostics.Process.Start("chmod", $"+x {dir}/winget").WaitForExit();
            var expected = Enumerable.Range(1, 300).SelectMany(i => new[] { $"err line {i}", $"out line {i}" }).OrderBy(l => l, StringComparer.Ordinal);

            // The call is repeated 50 times because lost or split lines depend on timing.
            for (int call = 0; call < 50; call++)
            {
                var output = Ui.WithPath(dir, () => WingetExecutor.ExecuteCommand(""));
                // Both sides are sorted ordinally, so only the set and count of lines matter. A
                // line cut in two would appear as two wrong entries.
                Assert.Equal(expected, output.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).OrderBy(l => l, StringComparer.Ordinal));
            }
        }
    }
}
