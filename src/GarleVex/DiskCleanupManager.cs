/*
 * Runs the Windows Disk Cleanup tool on every fixed drive, using one saved settings slot. The
 * public entry first has cleanmgr record settings under slot 1 and waits for it to finish. It then
 * runs cleanmgr with that slot on each fixed drive in turn, waiting for each run, and reports any
 * errors in message boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;


namespace GarleVex
{
    public static class DiskCleanupManager
    {
        public static void RunDiskCleanUpOnAllDrives()
        {
            try
            {
                // Create a cleanup profile
                CreateDiskCleanupProfile();

                // Run Disk Cleanup on all fixed drives
                foreach (var drive in DriveInfo.GetDrives())
                {
                    // Only fixed drives are cleaned; removable, network and optical drives are
                    // skipped.
                    if (drive.DriveType == DriveType.Fixed)
                    {
                        // Drive names end in a backslash, so "C:\" becomes "C:" for the /d
                        // argument.
                        RunDiskCleanupForDrive(drive.Name.TrimEnd('\\'));
                    }
                }

                // Both helpers catch their own errors, so this message appears even if the profile
                // step or some drives failed.
                MessageBox.Show("Disk Cleanup completed on all drives.", "Disk Cleanup", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error running Disk Cleanup:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void CreateDiskCleanupProfile()
        {
            try
            {

                // Slot 1 must match the /sagerun:1 used for each drive, which reads the settings
                // saved here.
                var startInfo = new ProcessStartInfo
                {
                    FileName = "cleanmgr.exe",
                    Arguments = "/sageset:1",
                    CreateNoWindow = true,
                    UseShellExecute = false
                };

                using (var process = Process.Start(startInfo))
                {
                    // Waiting here means the per-drive runs start only after the settings are
                    // saved.
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error creating Disk Cleanup profile:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void RunDiskCleanupForDrive(string driveLetter)
        {
            try
            {
                var startInfo = new ProcessStartInfo
                {
                    FileName = "cleanmgr.exe",
                    Arguments = $"/d {driveLetter} /sagerun:1",
                    CreateNoWindow = true,
                    UseShellExecute = false
                };

                using (var process = Process.Start(startInfo))
                {
                    // Waiting before returning makes the drives get cleaned one after another,
                    // never at the same time.
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error running Disk Cleanup on drive {driveLetter}:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
