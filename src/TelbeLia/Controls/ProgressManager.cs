using System.Windows.Forms;

namespace TelbeLia.Controls
{
	/// <summary>
	/// Shows the progress of a long job in a small progress window over the owner form, one step
	/// per UpdateProgress, until CleanProgressDisplay.
	/// </summary>
	public class ProgressManager
	{
		private ProgressDlg m_dialog = null;

		/// <summary>
		/// Shows the progress window centred on the screen; see the overload with an owner.
		/// </summary>
		public void InitProgressDisplay(int minimum, int maximum, int step, string text, bool leftToRight)
		{
			InitProgressDisplay(null, minimum, maximum, step, text, leftToRight);
		}

		/// <summary>
		/// Shows the progress window over owner with text, the bar at minimum of a range up to
		/// maximum and advancing by step; leftToRight false lays it out right to left. A window
		/// still shown from an earlier call is closed first.
		/// </summary>
		public void InitProgressDisplay(Form owner, int minimum, int maximum, int step, string text, bool leftToRight)
		{
			CleanProgressDisplay();
			m_dialog = new ProgressDlg();
			m_dialog.RightToLeft = leftToRight ? RightToLeft.No : RightToLeft.Yes;
			m_dialog.RightToLeftLayout = !leftToRight;
			m_dialog.InitProgressDisplay(owner, minimum, maximum, step, text);
		}

		/// <summary>
		/// Advances the bar by one step.
		/// </summary>
		public void UpdateProgress()
		{
			if (m_dialog != null)
			{
				m_dialog.UpdateProgress();
			}
		}

		/// <summary>
		/// Closes the progress window; nothing happens when none is shown.
		/// </summary>
		public void CleanProgressDisplay()
		{
			if (m_dialog != null)
			{
				m_dialog.CleanProgressDisplay();
				m_dialog.Dispose();
				m_dialog = null;
			}
		}
	}
}
