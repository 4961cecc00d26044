using MaterialSkin.Controls;
using Microsoft.WindowsAPICodePack.Taskbar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PriviNex
{
    public class SplashScreen : Form
    {
        private IContainer components;
        private Timer timer1;
        private Label AppName;
        private Label Version;
        private MaterialProgressBar progressBar;

        // This is the constructor that runs when the app is initialized:
        // Initiaizes it, sets the interval, and starts it:

        public SplashScreen()
        {
            InitializeComponent();

            // 100 ms per tick and one step per tick reach 100 after 100 ticks, about ten seconds.
            timer1.Interval = 100;
            timer1.Tick += new EventHandler(timer1_Tick);

            timer1.Start();
        }

        // Shows a welcome message box, with the user's name in its title:
        private void DisplayWelcomeMessage()
        {
            string userName = Environment.UserName;
            MessageBox.Show("Welcome, ZendeVia's Utility Loaded Successfully...", $"Welcome: {userName}", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // This function runs on every timer tick:
        // Makes the main form come up when the progress bar reaches 100:

        private void timer1_Tick(object sender, EventArgs e)
        {
            progressBar.Value += 1;
            // Mirrors the bar on the taskbar button against the bar's maximum, so the taskbar
            // shows the same fraction as the bar.
            TaskbarManager.Instance.SetProgressValue(progressBar.Value, progressBar.Maximum);

            // Stopping here keeps the next tick from pushing Value past the bar's maximum and from
            // opening a second main screen.
            if (progressBar.Value >= progressBar.Maximum)
            {
                timer1.Stop();
                ShowMainScreen();
            }
        }

        // This is the main program that is going to run:
        // Shows the main form as fast as possible, and hides the splash screen:
        // See the DisplayWelcomeMessage() function and just above on what this does and why its called here:
        private void ShowMainScreen()
        {
            MainScreen mainScreen = new MainScreen();
            mainScreen.FormClosed += MainScreen_FormClosed;
            mainScreen.Show();
            mainScreen.Activate();
            // Setting TopMost on and then off raises the main screen above other windows once
            // without keeping it pinned on top.
            mainScreen.TopMost = true;
            mainScreen.TopMost = false;
            // The splash is only hidden, not closed, so the app keeps running until the main
            // screen closes.
            this.Hide();
            DisplayWelcomeMessage();
        }

        // This function exits the app when the main form is closed:
        private void MainScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Needed because the hidden splash screen would otherwise keep the app alive.
            Application.Exit();
        }
        
        // Yes, It just disposes the stuff of the app.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Self expanatory:
        // This is what actually draws the screen.

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashScreen));
            timer1 = new Timer(components);
            AppName = new Label();
            Version = new Label();
            progressBar = new MaterialProgressBar();
            SuspendLayout();
            // 
            // AppName
            // 
            AppName.AutoSize = true;
            AppName.BackColor = Color.Transparent;
            AppName.Font = new Font("Arial Black", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            AppName.ForeColor = Color.BlanchedAlmond;
            AppName.Location = new Point(54, 19);
            AppName.Name = "AppName";
            AppName.Size = new Size(199, 30);
            AppName.TabIndex = 1;
            AppName.Text = "ZendeVia's Utility";
            AppName.TextAlign = ContentAlignment.TopCenter;
            AppName.UseWaitCursor = true; // This is here for a reason, It makes it so the cursor, while loading, is a wait cursor, not the spining plate.
            // 
            // Version
            // 
            Version.AutoSize = true;
            Version.BackColor = Color.Transparent;
            Version.Font = new Font("Arial Black", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Version.ForeColor = SystemColors.Control;
            Version.Location = new Point(47, 67);
            Version.Name = "Version";
            Version.Size = new Size(206, 27);
            Version.TabIndex = 2;
            Version.Text = "Version 1.0 | Alpha";
            Version.UseWaitCursor = true; // This is here for a reason, It makes it so the cursor, while loading, is a wait cursor, not the spining plate.
            // 
            // progressBar
            // 
            progressBar.Depth = 0;
            progressBar.Location = new Point(13, 111);
            progressBar.MouseState = MaterialSkin.MouseState.HOVER;
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(286, 5);
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.TabIndex = 3;
            // 
            // SplashScreen
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Desktop;
            BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(311, 126);
            Controls.Add(progressBar);
            Controls.Add(Version);
            Controls.Add(AppName);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "SplashScreen";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Splash Screen";
            UseWaitCursor = true; // This is here for a reason, It makes it so the cursor, while loading, is a wait cursor, not the spining plate.
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
