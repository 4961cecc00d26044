/*
 * Runs winget with the caller's argument string and returns everything it printed as one string.
 * Standard output and standard error are read asynchronously into a shared builder, so lines from
 * both are interleaved in arrival order. A failure to start or run the process becomes an
 * "Exception occurred" line in the result instead of a thrown error.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace GarleVex
{
    public static class WingetExecutor
    {
        public static string ExecuteCommand(string command)
        {
            StringBuilder output = new StringBuilder();
            try
            {
                var startInfo = new ProcessStartInfo
                {
                    FileName = "winget",
                    Arguments = command,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = false
                };

                using (Process proc = new Process())
                {
                    proc.StartInfo = startInfo;
                    proc.OutputDataReceived += (sender, args) => AppendOutput(output, args.Data);
                    proc.ErrorDataReceived += (sender, args) => AppendOutput(output, args.Data);
                    proc.Start();

                    // Reading begins only after Start, and both streams are drained at once so
                    // neither pipe fills and stalls the process.
                    proc.BeginOutputReadLine();
                    proc.BeginErrorReadLine();

                    // The parameterless wait also waits for the asynchronous read handlers to
                    // finish, so the builder is complete before it is returned.
                    proc.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                output.AppendLine($"Exception occurred: {ex.Message}");
            }

            return output.ToString();
        }

        private static void AppendOutput(StringBuilder output, string data)
        {
            // A null marks the end of a stream; empty lines are dropped as well.
            if (!string.IsNullOrEmpty(data))
            {
                // Both streams' handlers call this at once, so the appends are taken one at a time.
                lock (output)
                {
                    output.AppendLine(data);
                }
            }
        }
    }
}
