using System;
using System.Drawing;
using System.Windows.Forms;

using AlbumMaker.Config;
using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Asks the width (shown in the lab's unit, kept in centimeters) and the colour of the border
	/// frame put around a picture.
	/// </summary>
	public partial class WhiteBorderDlg : Form
	{
		private bool m_metric = true;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public WhiteBorderDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates the dialog in the unit of commonData.
		/// </summary>
		public WhiteBorderDlg(CommonData commonData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
			m_metric = (commonData.ConfigData.Unit == UnitTypes.Centimeters);
			lblUnit.Text = commonData.UnitStr;
		}

		/// <summary>
		/// Width of the border in centimeters.
		/// </summary>
		public double BorderWidth
		{
			get { return MarginsSettingsDlg.GetLength(numWidth, m_metric); }
			set { MarginsSettingsDlg.SetLength(numWidth, value, m_metric); }
		}

		/// <summary>
		/// Colour of the border.
		/// </summary>
		public Color BorderColor
		{
			get { return pnlColor.BackColor; }
			set { pnlColor.BackColor = value; }
		}

		private void btnColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = BorderColor;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					BorderColor = dlg.Color;
				}
			}
		}
	}
}
