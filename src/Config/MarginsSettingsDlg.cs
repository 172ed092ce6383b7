using System;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Sets the page margins of an album type, shown in the lab's unit and kept in centimeters.
	/// The margins of an album type not yet in use also set its edit size: the page less the
	/// margins.
	/// </summary>
	public partial class MarginsSettingsDlg : Form
	{
		private DefineAlbumTypeDLG m_owner;
		private AlbumTypeData m_albumData;
		private bool m_metric;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public MarginsSettingsDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the margins of albumData. Saddle stitch margins are mirrored, so the left (and for
		/// vertical saddle stitch the bottom) margin follows its opposite. The margins of an album
		/// type in use are only shown.
		/// </summary>
		public MarginsSettingsDlg(DefineAlbumTypeDLG owner, CommonData commonData, AlbumTypeData albumData, bool newAlbum, bool albumIsUsed)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_owner = owner;
			m_albumData = albumData;
			m_metric = (commonData.ConfigData.Unit == UnitTypes.Centimeters);
			lblUnit.Text = commonData.UnitStr;

			AlbumTypeData.AlbumPrintData print = albumData.PrintData;
			SetLength(numLeft, print.LeftMargin, m_metric);
			SetLength(numRight, print.RightMargin, m_metric);
			SetLength(numTop, print.TopMargin, m_metric);
			SetLength(numBottom, print.BottomMargin, m_metric);

			bool mirrored = owner.IsSaddleStitch || owner.IsVerticalSaddleStitch;
			numLeft.Enabled = !mirrored;
			numBottom.Enabled = !owner.IsVerticalSaddleStitch;
			if (albumIsUsed && !newAlbum)
			{
				numLeft.Enabled = numRight.Enabled = numTop.Enabled = numBottom.Enabled = false;
			}
		}

		/// <summary>
		/// Shows the length cm (centimeters) in box, in centimeters when metric, else in inches;
		/// a value beyond the box's range is brought to its nearer end.
		/// </summary>
		public static void SetLength(NumericUpDown box, double cm, bool metric)
		{
			decimal value = (decimal)(metric ? cm : MeasureUnit.CmToInch(cm));
			box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value));
		}

		/// <summary>
		/// The length in box (centimeters when metric, else inches) in centimeters.
		/// </summary>
		public static double GetLength(NumericUpDown box, bool metric)
		{
			double value = (double)box.Value;
			return metric ? value : MeasureUnit.InchToCm(value);
		}

		/// <summary>
		/// Sets the margins (centimeters) of albumData and its edit size: the page width less
		/// pagesAcross times the side margins (a double book has two pages across its sheet), and
		/// the page height less the top and bottom margins. False, with nothing changed, when the
		/// margins leave no edit area.
		/// </summary>
		public static bool ApplyMargins(AlbumTypeData albumData, double left, double right, double top, double bottom, int pagesAcross)
		{
			AlbumTypeData.AlbumPrintData print = albumData.PrintData;
			double width = print.PageWidth - pagesAcross * (left + right);
			double height = print.PageHeight - (top + bottom);
			if (width <= 0 || height <= 0)
			{
				return false;
			}
			albumData.Width = width;
			albumData.Height = height;
			print.LeftMargin = left;
			print.RightMargin = right;
			print.TopMargin = top;
			print.BottomMargin = bottom;
			return true;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!numRight.Enabled)
			{
				// An album type in use keeps its margins.
				DialogResult = DialogResult.OK;
				return;
			}
			double right = GetLength(numRight, m_metric);
			double top = GetLength(numTop, m_metric);
			double left = numLeft.Enabled ? GetLength(numLeft, m_metric) : right;
			double bottom = numBottom.Enabled ? GetLength(numBottom, m_metric) : top;
			if (!ApplyMargins(m_albumData, left, right, top, bottom, m_owner.IsDoubleBook ? 2 : 1))
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10314), ApplicationTexts.Global.Text(2));
				return;
			}
			m_owner.UpdateMargins(left, right, top, bottom);
			DialogResult = DialogResult.OK;
		}
	}
}
