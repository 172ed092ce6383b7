using System.Windows.Forms;

namespace TelbeLia.Controls
{
	/// <summary>
	/// The start-up splash: its background image shown while the program starts.
	/// </summary>
	public class SplashScreenCtrl : UserControl
	{
		/// <summary>
		/// The splash created last, the one HideSplashScreenCtrl hides.
		/// </summary>
		private static SplashScreenCtrl m_current = null;

		/// <summary>
		/// Creates the splash and makes it the one HideSplashScreenCtrl hides.
		/// </summary>
		public SplashScreenCtrl()
		{
			m_current = this;
		}

		/// <summary>
		/// Hides the splash, and the window holding it when the splash is its only content, so
		/// that it does not cover a dialog. Nothing happens when no splash exists.
		/// </summary>
		public static void HideSplashScreenCtrl()
		{
			SplashScreenCtrl splash = m_current;
			if (splash == null || splash.IsDisposed)
			{
				return;
			}

			splash.Hide();
			Form form = splash.Parent as Form;
			if (form != null && form.Controls.Count == 1)
			{
				form.Hide();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (object.ReferenceEquals(m_current, this))
			{
				m_current = null;
			}
			base.Dispose(disposing);
		}
	}
}
