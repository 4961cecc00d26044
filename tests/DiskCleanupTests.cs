/*
 * Drives the Disk Cleanup button end to end and checks two PATH setups. With Ui.Stubs, every
 * launch writes its arguments as one line to the file named by CLEANMGR_LOG. With a directory that
 * does not exist, every launch fails, but the completion box still appears.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace PriviNex.Tests
{
    public class DiskCleanupTests
    {
        /// <summary>
        /// Fixed drive names with the trailing backslash trimmed, so "C:\" becomes "C:".
        /// </summary>
        private static readonly string[] Drives = DriveInfo.GetDrives()
            .Where(d => d.DriveType == DriveType.Fixed).Select(d => d.Name.TrimEnd('\\')).ToArray();

        [Fact]
        public void ButtonSetsTheProfileThenCleansEachFixedDrive()
        {
            var log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("CLEANMGR_LOG", log);

            var boxes = Ui.WithPath(Ui.Stubs, () => Ui.Click(new MainScreen(), "DiskCleanup"));

            // The profile is set once, first. After that each drive runs in DriveInfo order, for
            // example "/d C: /sagerun:1".
            Assert.Equal(new[] { "/sageset:1" }.Concat(Drives.Select(d => $"/d {d} /sagerun:1")), File.ReadAllLines(log));
            Assert.Equal(new[] { "Disk Cleanup: Disk Cleanup completed on all drives." }, boxes);
        }

        [Fact]
        public void EachFailingStepShowsItsOwnErrorAndTheCompletionStillFollows()
        {
            var boxes = Ui.WithPath("/nonexistent", () => Ui.Click(new MainScreen(), "DiskCleanup"));

            // The expected count is one profile error, one error per drive and one completion box.
            // Two drives give four boxes.
            Assert.Equal(Drives.Length + 2, boxes.Count);
            Assert.StartsWith("Error: Error creating Disk Cleanup profile:", boxes[0]);
            for (int i = 0; i < Drives.Length; i++)
                Assert.StartsWith($"Error: Error running Disk Cleanup on drive {Drives[i]}:", boxes[i + 1]);
            Assert.Equal("Disk Cleanup: Disk Cleanup completed on all drives.", boxes.Last());
        }
    }
}
