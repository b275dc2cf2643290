/*
 * Shows a topmost progress window on the monitor that holds the SolidWorks main frame. The
 * constructor finds that screen from the frame's window handle, centres the window there and sets
 * the bar's range, and callers then move the bar through Progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraveTraLibrary;
using SolidWorks.Interop.sldworks;
using StringTable;

namespace SplashProgress
{
	internal class ProgressOverlay : Form
	{
		internal ProgressOverlay(int minimum, int maximum, SldWorks application)
		{
			this.InitializeComponent();
			base.StartPosition = FormStartPosition.Manual;
			base.TopLevel = true;
			base.TopMost = true;
			this.progressBar.Visible = true;
			base.Height = 60;
			Frame frame = (Frame)application.Frame();
			this.hostScreen = null;
			try
			{
				this.hostScreen = Screen.FromHandle(new IntPtr(frame.GetHWnd()));
			}
			catch (Exception)
			{
			}
			// If the screen lookup threw, hostScreen is still null, so construction stops here.
			if (this.hostScreen == null)
			{
				throw new Exception(StringLookup.Get(7432));
			}
			this.CenterOnScreen();
			this.progressBar.Minimum = minimum;
			this.progressBar.Maximum = maximum;
		}

		internal void CenterOnScreen()
		{
			// Puts the window's centre a third of the way down the screen. For example, a
			// 1920x1080 screen at the origin and a 300x60 window give a position of (810, 330).
			base.SetBounds(this.hostScreen.Bounds.Left + this.hostScreen.WorkingArea.Width / 2 - base.Width / 2, this.hostScreen.Bounds.Top + this.hostScreen.Bounds.Height / 3 - base.Height / 2, base.Width, base.Height);
		}

		internal int Progress
		{
			get
			{
				return this.progressBar.Value;
			}
			set
			{
				// The bar throws ArgumentOutOfRangeException for any value outside its Minimum to
				// Maximum range.
				this.progressBar.Value = value;
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ProgressOverlay));
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(this.progressBar, StringLookup.Get(7494));
			this.progressBar.Name = StringLookup.Get(7494);
			this.progressBar.Style = ProgressBarStyle.Continuous;
			componentResourceManager.ApplyResources(this, StringLookup.Get(7522));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ControlBox = false;
			base.Controls.Add(this.progressBar);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			base.Name = StringLookup.Get(7536);
			this.ShowInTaskbar = false;
			base.ResumeLayout(false);
		}

		private ProgressBar progressBar;

		private Screen hostScreen;
	}
}
