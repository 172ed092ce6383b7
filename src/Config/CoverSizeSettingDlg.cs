using System;
using System.Globalization;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Sets how a printed cover sits on its paper: the side margin and, for a cover with a
	/// dynamic spine, the spine (its least width and the thickness of a page and of the cover).
	/// The printed cover size follows: the paper width less both margins, or for a dynamic spine
	/// less the spine and one margin, by the paper height. Shown in the lab's unit, kept in
	/// centimeters.
	/// </summary>
	public partial class CoverSizeSettingDlg : Form
	{
		private AlbumTypeData m_albumData;
		private bool m_metric = true;
		private bool m_dynamicSpine;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public CoverSizeSettingDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Edits the cover of albumData as owner's printable cover type makes it. The printed size
		/// of an album type in use is kept, so only the thicknesses can change then.
		/// </summary>
		public CoverSizeSettingDlg(CommonData commonData, DefineAlbumTypeDLG owner, AlbumTypeData albumData, bool albumIsUsed)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_albumData = albumData;
			m_metric = (commonData.ConfigData.Unit == UnitTypes.Centimeters);
			m_dynamicSpine = (owner.GetSelectedPrintableCover() == EditableCoverTypes.CoverWithDynamicSpine);
			lblUnit.Text = commonData.UnitStr;
			AlbumTypeData.AlbumPrintData print = albumData.PrintData;
			MarginsSettingsDlg.SetLength(numMargin, print.CoverLeftMargin, m_metric);
			MarginsSettingsDlg.SetLength(numSpine, print.MinSplineWidth, m_metric);
			MarginsSettingsDlg.SetLength(numPageThickness, print.PageThickness, m_metric);
			MarginsSettingsDlg.SetLength(numCoverThickness, print.CoverThickness, m_metric);
			numMargin.Enabled = numSpine.Enabled = !albumIsUsed;
			grpSpine.Enabled = m_dynamicSpine;
			ShowPrintedSize();
		}

		private double PrintedWidth
		{
			get
			{
				double margin = MarginsSettingsDlg.GetLength(numMargin, m_metric);
				return m_albumData.PrintData.CoverWidth - (m_dynamicSpine ? MarginsSettingsDlg.GetLength(numSpine, m_metric) + margin : 2 * margin);
			}
		}

		private void ShowPrintedSize()
		{
			double width = PrintedWidth;
			double height = m_albumData.PrintData.CoverHeight;
			if (!m_metric)
			{
				width = MeasureUnit.CmToInch(width);
				height = MeasureUnit.CmToInch(height);
			}
			lblPrintedSizeValue.Text = width.ToString("0.000", CultureInfo.CurrentCulture) + " X " + height.ToString("0.000", CultureInfo.CurrentCulture);
		}

		private void num_ValueChanged(object sender, EventArgs e)
		{
			ShowPrintedSize();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			AlbumTypeData.AlbumPrintData print = m_albumData.PrintData;
			if (numMargin.Enabled)
			{
				print.CoverLeftMargin = print.CoverRightMargin = MarginsSettingsDlg.GetLength(numMargin, m_metric);
				print.MinSplineWidth = MarginsSettingsDlg.GetLength(numSpine, m_metric);
				m_albumData.PrintedCoverSizeX = PrintedWidth;
				m_albumData.PrintedCoverSizeY = print.CoverHeight;
			}
			print.PageThickness = MarginsSettingsDlg.GetLength(numPageThickness, m_metric);
			print.CoverThickness = MarginsSettingsDlg.GetLength(numCoverThickness, m_metric);
			DialogResult = DialogResult.OK;
		}
	}
}
