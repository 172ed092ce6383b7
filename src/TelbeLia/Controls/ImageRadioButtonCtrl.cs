using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelbeLia.Controls
{
	/// <summary>
	/// A picture button that stays pushed while checked. The grouped buttons of one parent form a
	/// radio group: checking one unchecks the others.
	/// </summary>
	public class ImageRadioButtonCtrl : ImagePushButtonCtrl
	{
		private bool m_checked = false;
		private bool m_group = false;

		/// <summary>
		/// Raised when Checked changes, for the button checked and for each one it unchecks.
		/// </summary>
		public event EventHandler CheckedChanged;

		/// <summary>
		/// Whether the button is checked. Checking a grouped button first unchecks the other
		/// grouped buttons of its parent, so every CheckedChanged handler sees one checked button.
		/// </summary>
		[Category("ImageRadioButtonCtrl"), DefaultValue(false)]
		public bool Checked
		{
			get { return m_checked; }
			set
			{
				if (m_checked == value)
				{
					return;
				}

				m_checked = value;
				if (m_checked && m_group && Parent != null)
				{
					foreach (Control control in Parent.Controls)
					{
						ImageRadioButtonCtrl other = control as ImageRadioButtonCtrl;
						if (other != null && other != this && other.Group)
						{
							other.Checked = false;
						}
					}
				}
				RefreshState();
				if (CheckedChanged != null)
				{
					CheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Whether the button belongs to the radio group of its parent. A button outside the group
		/// toggles on each click.
		/// </summary>
		[Category("ImageRadioButtonCtrl"), DefaultValue(false)]
		public bool Group
		{
			get { return m_group; }
			set { m_group = value; }
		}

		protected override bool IsPushed
		{
			get { return m_checked || base.IsPushed; }
		}

		protected override void OnClick(EventArgs e)
		{
			Checked = m_group ? true : !m_checked;
			base.OnClick(e);
		}
	}
}
