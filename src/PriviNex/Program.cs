using System;
using System.Windows.Forms;

namespace PriviNex
{
    internal static class Program
    {
        // The app starts on the splash screen, which opens the main screen once its bar is full:
        [STAThread]
        private static void Main()
        {
            Application.Run(new SplashScreen());
        }
    }
}
