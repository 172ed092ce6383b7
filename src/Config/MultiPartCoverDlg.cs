using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Edits a multi-part cover: the size of its sides and foldings, its margins on the paper and
	/// its spine, fixed or growing with the pages. Lengths are kept in centimeters and shown in
	/// centimeters or inches (Metric). The caller sets the properties, shows the dialog and reads
	/// them back after OK. A sketch shows the cover on its paper, the front side filled.
	/// </summary>
	public partial class MultiPartCoverDlg : Form
	{
		/// <summary>
		/// Creates the dialog with every length 0.
		/// </summary>
		public MultiPartCoverDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
		}

		/// <summary>Lengths are shown in centimeters (else inches).</summary>
		public bool Metric { get; set; }
		/// <summary>The album reads right to left, so its front side is on the left.</summary>
		public bool Rtl { get; set; }
		/// <summary>Width of the paper the cover is printed on.</summary>
		public double AlbumCoverPaperWidth { get; set; }
		/// <summary>Height of the paper the cover is printed on.</summary>
		public double AlbumCoverPaperHeight { get; set; }
		/// <summary>Least number of pages of the album type.</summary>
		public int AlbumMinPageNumber { get; set; }
		/// <summary>Greatest number of pages of the album type.</summary>
		public int AlbumMaxPageNumber { get; set; }
		/// <summary>Width of one side of the cover.</summary>
		public double CoverPhisicalWidth { get; set; }
		/// <summary>Height of the cover.</summary>
		public double CoverPhisicalHeight { get; set; }
		/// <summary>Width of the folding at each side.</summary>
		public double CoverFoldingWidth { get; set; }
		/// <summary>Left margin of the cover on its paper.</summary>
		public double CoverMarginLeft { get; set; }
		/// <summary>Right margin of the cover on its paper.</summary>
		public double CoverMarginRight { get; set; }
		/// <summary>Top margin of the cover on its paper.</summary>
		public double CoverMarginTop { get; set; }
		/// <summary>Bottom margin of the cover on its paper.</summary>
		public double CoverMarginBottom { get; set; }
		/// <summary>The spine grows with the number of pages.</summary>
		public bool DynamicSpine { get; set; }
		/// <summary>Thickness of a page, for a dynamic spine.</summary>
		public double DynamicSpinePageThickness { get; set; }
		/// <summary>Least width of a dynamic spine.</summary>
		public double DynamicSpineMinWidth { get; set; }
		/// <summary>Thickness of the cover.</summary>
		public double CoverThickness { get; set; }
		/// <summary>Width of a fixed spine.</summary>
		public double SpineWidth { get; set; }
		/// <summary>Whether the spine gets a text.</summary>
		public AlbumTypeData.SpineAutoTextType CreateAutotextOnSpine { get; set; }

		/// <summary>
		/// Width of a dynamic spine for an album of pages pages: their thickness and the cover's,
		/// at least minWidth.
		/// </summary>
		private static double GetSpineWidth(int pages, double pageThickness, double coverThickness, double minWidth)
		{
			return Math.Max(minWidth, pages * pageThickness + coverThickness);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The unit's name as CommonData.UnitStr gives it.
			lblUnit.Text = ApplicationTexts.Global.Text(Metric ? 80 : 81);
			MarginsSettingsDlg.SetLength(numPhysicalWidth, CoverPhisicalWidth, Metric);
			MarginsSettingsDlg.SetLength(numPhysicalHeight, CoverPhisicalHeight, Metric);
			MarginsSettingsDlg.SetLength(numFolding, CoverFoldingWidth, Metric);
			MarginsSettingsDlg.SetLength(numLeft, CoverMarginLeft, Metric);
			MarginsSettingsDlg.SetLength(numRight, CoverMarginRight, Metric);
			MarginsSettingsDlg.SetLength(numTop, CoverMarginTop, Metric);
			MarginsSettingsDlg.SetLength(numBottom, CoverMarginBottom, Metric);
			MarginsSettingsDlg.SetLength(numSpineWidth, SpineWidth, Metric);
			MarginsSettingsDlg.SetLength(numPageThickness, DynamicSpinePageThickness, Metric);
			MarginsSettingsDlg.SetLength(numCoverThickness, CoverThickness, Metric);
			MarginsSettingsDlg.SetLength(numMinSpine, DynamicSpineMinWidth, Metric);
			radDynamicSpine.Checked = DynamicSpine;
			radFixedSpine.Checked = !DynamicSpine;
			chkAutotext.Checked = (CreateAutotextOnSpine == AlbumTypeData.SpineAutoTextType.AutoText);
			UpdateSpine();
		}

		private double Length(NumericUpDown box)
		{
			return MarginsSettingsDlg.GetLength(box, Metric);
		}

		private void UpdateSpine()
		{
			numSpineWidth.Enabled = radFixedSpine.Checked;
			numPageThickness.Enabled = numCoverThickness.Enabled = numMinSpine.Enabled = radDynamicSpine.Checked;
			// The spine of the thinnest and of the thickest album, in the unit shown.
			double least = GetSpineWidth(AlbumMinPageNumber, Length(numPageThickness), Length(numCoverThickness), Length(numMinSpine));
			double most = GetSpineWidth(AlbumMaxPageNumber, Length(numPageThickness), Length(numCoverThickness), Length(numMinSpine));
			if (!Metric)
			{
				least = MeasureUnit.CmToInch(least);
				most = MeasureUnit.CmToInch(most);
			}
			lblSpineRange.Text = least.ToString("0.000", CultureInfo.CurrentCulture) + " - " + most.ToString("0.000", CultureInfo.CurrentCulture);
			pnlPreview.Invalidate();
		}

		private void value_Changed(object sender, EventArgs e)
		{
			UpdateSpine();
		}

		private void pnlPreview_Paint(object sender, PaintEventArgs e)
		{
			double spine = radFixedSpine.Checked ? Length(numSpineWidth) : GetSpineWidth(AlbumMinPageNumber, Length(numPageThickness), Length(numCoverThickness), Length(numMinSpine));
			double side = Length(numPhysicalWidth);
			double folding = Length(numFolding);
			double height = Length(numPhysicalHeight);
			double coverWidth = 2 * (folding + side) + spine;
			double paperWidth = Math.Max(AlbumCoverPaperWidth, coverWidth + Length(numLeft) + Length(numRight));
			double paperHeight = Math.Max(AlbumCoverPaperHeight, height + Length(numTop) + Length(numBottom));
			if (paperWidth <= 0 || paperHeight <= 0)
			{
				return;
			}
			double scale = Math.Min((pnlPreview.Width - 1) / paperWidth, (pnlPreview.Height - 1) / paperHeight);
			float left = (float)(Length(numLeft) * scale);
			float top = (float)(Length(numTop) * scale);
			e.Graphics.DrawRectangle(Pens.Gray, 0, 0, (float)(paperWidth * scale), (float)(paperHeight * scale));
			// Folding, side, spine, side, folding from the left; the front side is the right one,
			// or the left one for a right to left album.
			double[] parts = new double[] { folding, side, spine, side, folding };
			int front = Rtl ? 1 : 3;
			float x = left;
			for (int i = 0; i < parts.Length; i++)
			{
				float width = (float)(parts[i] * scale);
				if (i == front)
				{
					e.Graphics.FillRectangle(Brushes.LightSteelBlue, x, top, width, (float)(height * scale));
				}
				e.Graphics.DrawRectangle(Pens.Black, x, top, width, (float)(height * scale));
				x += width;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			CoverPhisicalWidth = Length(numPhysicalWidth);
			CoverPhisicalHeight = Length(numPhysicalHeight);
			CoverFoldingWidth = Length(numFolding);
			CoverMarginLeft = Length(numLeft);
			CoverMarginRight = Length(numRight);
			CoverMarginTop = Length(numTop);
			CoverMarginBottom = Length(numBottom);
			SpineWidth = Length(numSpineWidth);
			DynamicSpinePageThickness = Length(numPageThickness);
			CoverThickness = Length(numCoverThickness);
			DynamicSpineMinWidth = Length(numMinSpine);
			DynamicSpine = radDynamicSpine.Checked;
			CreateAutotextOnSpine = chkAutotext.Checked ? AlbumTypeData.SpineAutoTextType.AutoText : AlbumTypeData.SpineAutoTextType.NoAutoText;
			DialogResult = DialogResult.OK;
		}
	}
}
