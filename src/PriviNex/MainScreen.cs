/*
 * Hosts the utility's main window. The Disk Cleanup button hands off to DiskCleanupManager. The
 * command box and Run button pass the typed text to WingetExecutor and show the returned string in
 * a read-only, scrolling box.
 */
using GarleVex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PriviNex
{
    public class MainScreen : Form
    {
        private IContainer components;
        /// <summary>
        /// The tests find these controls by the Name strings set in InitializeComponent, through
        /// Controls[...], so renaming a control breaks those tests.
        /// </summary>
        private Button DiskCleanup;
        private TextBox WingetCommand;
        private Button RunWinget;
        private TextBox WingetOutput;

        // This is the constructor that runs when the main screen is opened:
        public MainScreen()
        {
            InitializeComponent();
        }

        // Runs Disk Cleanup on all fixed drives; the manager shows its own boxes:
        private void DiskCleanup_Click(object sender, EventArgs e)
        {
            DiskCleanupManager.RunDiskCleanUpOnAllDrives();
        }

        // Runs the typed winget command and shows what it printed:
        private void RunWinget_Click(object sender, EventArgs e)
        {
            // The returned string replaces the box's whole text, so earlier output is not kept.
            // The call runs on the UI thread, and the window waits until it returns.
            WingetOutput.Text = WingetExecutor.ExecuteCommand(WingetCommand.Text);
        }

        // Yes, It just disposes the stuff of the app.
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the explicit Dispose path, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Self explanatory:
        // This is what actually draws the screen.

        private void InitializeComponent()
        {
            components = new Container();
            DiskCleanup = new Button();
            WingetCommand = new TextBox();
            RunWinget = new Button();
            WingetOutput = new TextBox();
            SuspendLayout();
            // 
            // DiskCleanup
            // 
            DiskCleanup.Location = new Point(12, 12);
            DiskCleanup.Name = "DiskCleanup";
            DiskCleanup.Size = new Size(120, 23);
            DiskCleanup.TabIndex = 0;
            DiskCleanup.Text = "Disk Cleanup";
            DiskCleanup.Click += new EventHandler(DiskCleanup_Click);
            // 
            // WingetCommand
            // 
            WingetCommand.Location = new Point(12, 48);
            WingetCommand.Name = "WingetCommand";
            WingetCommand.Size = new Size(379, 20);
            WingetCommand.TabIndex = 1;
            // 
            // RunWinget
            // 
            RunWinget.Location = new Point(397, 46);
            RunWinget.Name = "RunWinget";
            RunWinget.Size = new Size(75, 23);
            RunWinget.TabIndex = 2;
            RunWinget.Text = "Run";
            RunWinget.Click += new EventHandler(RunWinget_Click);
            // 
            // WingetOutput
            // 
            WingetOutput.Location = new Point(12, 80);
            WingetOutput.Multiline = true;
            WingetOutput.Name = "WingetOutput";
            WingetOutput.ReadOnly = true;
            WingetOutput.ScrollBars = ScrollBars.Vertical;
            WingetOutput.Size = new Size(460, 269);
            WingetOutput.TabIndex = 3;
            // 
            // MainScreen
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 361);
            Controls.Add(WingetOutput);
            Controls.Add(RunWinget);
            Controls.Add(WingetCommand);
            Controls.Add(DiskCleanup);
            Name = "MainScreen";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ZendeVia's Utility";
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
