using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriviNex.Tests
{
    internal static class Ui
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

        // Runs form in its own message loop. Each message box that comes up is recorded as
        // "caption: text", onBox is called, and the box is closed; the loop is ended after a minute.
        public static List<string> Run(Form form, Action onBox = null)
        {
            var boxes = new List<string>();
            var end = DateTime.Now.AddMinutes(1);
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        onBox?.Invoke();
                        box.Close();
                    }
                    if (DateTime.Now > end)
                        Application.ExitThread();
                };
                timer.Start();
                Application.Run(form);
            }
            return boxes;
        }

        // Shows a MainScreen, clicks its button, and closes it again.
        public static List<string> Click(MainScreen screen, string button)
        {
            screen.Shown += (s, e) =>
            {
                ((Button)screen.Controls[button]).PerformClick();
                screen.Close();
            };
            return Run(screen);
        }

        public static T WithPath<T>(string path, Func<T> act)
        {
            var old = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", path);
            try { return act(); } finally { Environment.SetEnvironmentVariable("PATH", old); }
        }
    }
}
