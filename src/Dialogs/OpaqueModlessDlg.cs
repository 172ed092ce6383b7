using System;
using System.Drawing;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Sets the opacity and back colour of elements or background parts. Every change is reported
	/// at once through BgOpacityChanged, so the caller applies it while the dialog is open.
	/// </summary>
	public partial class OpaqueModlessDlg : Form
	{
		/// <summary>
		/// Reports the opacity (percent, 100 opaque) and back colour now chosen.
		/// </summary>
		public delegate void BgOpacityChangedEventHandler(int opacity, Color backColor);

		/// <summary>
		/// Raised on every change of the opacity or the back colour.
		/// </summary>
		public event BgOpacityChangedEventHandler BgOpacityChanged;

		private Color m_backColor = Color.Transparent;
		private bool m_allowChoiseBackColor;
		private bool m_allowTransparentBackColor;
		private bool m_updating;

		/// <summary>
		/// Creates the dialog, fully opaque, without the back colour choices.
		/// </summary>
		public OpaqueModlessDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
			AllowChoiseBackColor = false;
			AllowTransparentBackColor = false;
		}

		/// <summary>
		/// Whether a back colour can be chosen.
		/// </summary>
		public bool AllowChoiseBackColor
		{
			get { return m_allowChoiseBackColor; }
			set { btnBackColor.Visible = pnlBackColor.Visible = m_allowChoiseBackColor = value; }
		}

		/// <summary>
		/// Whether the back colour can be made transparent.
		/// </summary>
		public bool AllowTransparentBackColor
		{
			get { return m_allowTransparentBackColor; }
			set { chkTransparent.Visible = m_allowTransparentBackColor = value; }
		}

		/// <summary>
		/// The opacity in percent (100 is opaque).
		/// </summary>
		public int BgOpacity
		{
			get { return trkOpacity.Value; }
			set
			{
				m_updating = true;
				trkOpacity.Value = Math.Max(trkOpacity.Minimum, Math.Min(trkOpacity.Maximum, value));
				lblOpacityValue.Text = trkOpacity.Value.ToString();
				m_updating = false;
			}
		}

		/// <summary>
		/// The back colour (Color.Transparent for none).
		/// </summary>
		public Color BgBackColor
		{
			get { return m_backColor; }
			set
			{
				m_backColor = value;
				m_updating = true;
				chkTransparent.Checked = (value.A == 0);
				pnlBackColor.BackColor = (value.A == 0) ? SystemColors.Control : value;
				m_updating = false;
			}
		}

		private void OnChanged()
		{
			if (!m_updating && BgOpacityChanged != null)
			{
				BgOpacityChanged(BgOpacity, m_backColor);
			}
		}

		private void trkOpacity_ValueChanged(object sender, EventArgs e)
		{
			lblOpacityValue.Text = trkOpacity.Value.ToString();
			OnChanged();
		}

		private void btnBackColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = pnlBackColor.BackColor;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					BgBackColor = dlg.Color;
					OnChanged();
				}
			}
		}

		private void chkTransparent_CheckedChanged(object sender, EventArgs e)
		{
			if (m_updating)
			{
				return;
			}
			// Unchecking gives back the colour last shown.
			m_backColor = chkTransparent.Checked ? Color.Transparent : pnlBackColor.BackColor;
			OnChanged();
		}
	}
}
