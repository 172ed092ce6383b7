using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeLia.Controls
{
	/// <summary>
	/// Holds a borderless dialog inside a window shown with an opacity, so that the dialog's
	/// background picture blends with what lies under it.
	/// </summary>
	public class AlphaBlendCtrl : UserControl
	{
		private readonly Form m_window;
		private readonly Form m_dialog;
		private bool m_closing = false;

		private AlphaBlendCtrl(Form window, Form dialog)
		{
			m_window = window;
			m_dialog = dialog;
			Dock = DockStyle.Fill;
			m_dialog.TopLevel = false;
			m_dialog.FormBorderStyle = FormBorderStyle.None;
			m_dialog.Dock = DockStyle.Fill;
			Controls.Add(m_dialog);
			m_dialog.Click += new EventHandler(OnDialogClick);
			m_dialog.FormClosed += new FormClosedEventHandler(OnDialogClosed);
			m_dialog.VisibleChanged += new EventHandler(OnDialogVisibleChanged);
		}

		/// <summary>
		/// Returns a borderless window the size of dialog, placed and shown in the taskbar as
		/// dialog asks, that holds dialog with background as its picture, drawn at opacity percent
		/// (0 to 100). A click on the dialog's background is a click on the window; the window
		/// closes when the dialog closes or hides.
		/// </summary>
		public static Form GetAlhpaBlendForm(Form dialog, Bitmap background, int opacity)
		{
			Form window = new Form();
			window.FormBorderStyle = FormBorderStyle.None;
			window.StartPosition = dialog.StartPosition;
			window.ShowInTaskbar = dialog.ShowInTaskbar;
			window.Text = dialog.Text;
			window.ClientSize = dialog.ClientSize;
			window.BackgroundImage = background;
			window.Opacity = Math.Max(0, Math.Min(100, opacity)) / 100.0;
			window.Controls.Add(new AlphaBlendCtrl(window, dialog));
			return window;
		}

		private void OnDialogClick(object sender, EventArgs e)
		{
			InvokeOnClick(m_window, e);
		}

		private void OnDialogClosed(object sender, FormClosedEventArgs e)
		{
			CloseWindow();
		}

		private void OnDialogVisibleChanged(object sender, EventArgs e)
		{
			// The dialog is shown with the window; hiding it afterwards ends the window too.
			if (!m_dialog.Visible && m_window.Visible)
			{
				CloseWindow();
			}
		}

		private void CloseWindow()
		{
			if (!m_closing)
			{
				m_closing = true;
				m_window.Close();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			m_dialog.Show();
		}
	}
}
