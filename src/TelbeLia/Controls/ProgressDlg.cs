using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Utilities;

namespace TelbeLia.Controls
{
	/// <summary>
	/// A small modeless window with a text and a progress bar.
	/// </summary>
	public partial class ProgressDlg : Form
	{
		/// <summary>
		/// Creates the window, hidden.
		/// </summary>
		public ProgressDlg()
		{
			InitializeComponent();
			if (ApplicationTexts.Global != null)
			{
				ApplicationTexts.Global.SetDialogTexts(this);
				if (ApplicationTexts.Global.RightToLeft)
				{
					RightToLeft = RightToLeft.Yes;
					RightToLeftLayout = true;
				}
			}
		}

		/// <summary>
		/// Shows the window centred over owner (or the screen when owner is null) with text, the
		/// bar at minimum of a range up to maximum and advancing by step.
		/// </summary>
		public void InitProgressDisplay(Form owner, int minimum, int maximum, int step, string text)
		{
			lblText.Text = text;
			progressBar.Minimum = minimum;
			progressBar.Maximum = Math.Max(minimum, maximum);
			progressBar.Step = step;
			progressBar.Value = minimum;

			Rectangle area = owner != null && owner.Visible ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
			Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
			if (owner != null && owner.Visible)
			{
				Show(owner);
			}
			else
			{
				Show();
			}
			Refresh();
		}

		/// <summary>
		/// Advances the bar by one step and repaints at once, since the caller keeps the user
		/// interface thread busy.
		/// </summary>
		public void UpdateProgress()
		{
			progressBar.PerformStep();
			Refresh();
		}

		/// <summary>
		/// Closes the window.
		/// </summary>
		public void CleanProgressDisplay()
		{
			Close();
		}
	}
}
