using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Sets the text printed in the margin of an album type's pages (or cover): which items it
	/// shows, its font and, for the pages, the border it runs along. A sample of the text is kept
	/// as its preview; owner's previews show it after OK.
	/// </summary>
	public partial class MarginTextDlg : Form
	{
		private DefineAlbumTypeDLG m_owner;
		private AlbumTypeData m_albumData;
		private bool m_cover;
		private bool m_metric = true;
		private Font m_font;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public MarginTextDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Edits the margin text of albumData. For the cover (cover) only whether it is printed
		/// there is the cover's own; the border and alignment are those of the pages.
		/// </summary>
		public MarginTextDlg(DefineAlbumTypeDLG owner, CommonData commonData, AlbumTypeData albumData, bool cover)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_owner = owner;
			m_albumData = albumData;
			m_cover = cover;
			m_metric = (commonData.ConfigData.Unit == UnitTypes.Centimeters);
			lblUnit.Text = commonData.UnitStr;

			AlbumMarginText text = albumData.AlbumMarginText;
			chkMarginPrint.Checked = cover ? albumData.PrintData.CoverMarginPrint : albumData.PrintData.MarginPrint;
			chkOrder.Checked = text.PrintOrder;
			chkPage.Checked = text.PrintPage;
			chkCustomer.Checked = text.PrintCust;
			chkDate.Checked = text.PrintDate;
			chkBarcode.Checked = text.PrintBarcode;
			chkFree.Checked = text.PrintFree;
			txtFree.Text = text.FreeText;
			m_font = text.FontData;
			radLeft.Checked = (text.LocType == AnchorTypes.AnchorPoint_LeftPageBorder);
			radRight.Checked = (text.LocType == AnchorTypes.AnchorPoint_RightPageBorder);
			radTop.Checked = (text.LocType == AnchorTypes.AnchorPoint_TopPageBorder);
			radBottom.Checked = (text.LocType == AnchorTypes.AnchorPoint_BottomPageBorder);
			radAlignLeft.Checked = (text.AlignType == TextAlignTypes.TextAlignType_Left);
			radAlignCenter.Checked = (text.AlignType == TextAlignTypes.TextAlignType_Center);
			radAlignRight.Checked = (text.AlignType == TextAlignTypes.TextAlignType_Right);
			MarginsSettingsDlg.SetLength(numLoc, text.Loc, m_metric);
			grpAnchor.Enabled = grpAlign.Enabled = numLoc.Enabled = !cover;
			ShowPreview();
		}

		/// <summary>
		/// A sample of the margin text with the items chosen, in the order order number, page,
		/// customer, date, time, album type, barcode, free text.
		/// </summary>
		public static string GetSampleTextOutput(bool printOrder, bool printPage, bool printCust, bool printDate, bool printBarcode,
			bool printTime, bool printAlbumType, bool printFree, string freeText)
		{
			List<string> items = new List<string>();
			if (printOrder)
				items.Add("123456");
			if (printPage)
				items.Add("1");
			if (printCust)
				items.Add("Customer");
			if (printDate)
				items.Add(DateTime.Today.ToShortDateString());
			if (printTime)
				items.Add(DateTime.Now.ToShortTimeString());
			if (printAlbumType)
				items.Add("Album");
			if (printBarcode)
				items.Add("||||||||");
			if (printFree && !string.IsNullOrEmpty(freeText))
				items.Add(freeText);
			return string.Join("  ", items.ToArray());
		}

		private string SampleText
		{
			get { return GetSampleTextOutput(chkOrder.Checked, chkPage.Checked, chkCustomer.Checked, chkDate.Checked, chkBarcode.Checked, false, false, chkFree.Checked, txtFree.Text); }
		}

		private void ShowPreview()
		{
			txtFree.Enabled = chkFree.Checked;
			lblPreview.Font = m_font;
			lblPreview.Text = SampleText;
		}

		private void item_Changed(object sender, EventArgs e)
		{
			ShowPreview();
		}

		private void btnFont_Click(object sender, EventArgs e)
		{
			using (FontDialog dlg = new FontDialog())
			{
				dlg.Font = m_font;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					m_font = dlg.Font;
					ShowPreview();
				}
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			AlbumMarginText text = m_albumData.AlbumMarginText;
			text.PrintOrder = chkOrder.Checked;
			text.PrintPage = chkPage.Checked;
			text.PrintCust = chkCustomer.Checked;
			text.PrintDate = chkDate.Checked;
			text.PrintBarcode = chkBarcode.Checked;
			text.PrintFree = chkFree.Checked;
			text.FreeText = txtFree.Text;
			text.FontData = m_font;
			text.TextPreview = SampleText;
			if (m_cover)
			{
				m_albumData.PrintData.CoverMarginPrint = chkMarginPrint.Checked;
			}
			else
			{
				m_albumData.PrintData.MarginPrint = chkMarginPrint.Checked;
				text.LocType = radLeft.Checked ? AnchorTypes.AnchorPoint_LeftPageBorder : radRight.Checked ? AnchorTypes.AnchorPoint_RightPageBorder :
					radTop.Checked ? AnchorTypes.AnchorPoint_TopPageBorder : AnchorTypes.AnchorPoint_BottomPageBorder;
				text.AlignType = radAlignCenter.Checked ? TextAlignTypes.TextAlignType_Center : radAlignRight.Checked ? TextAlignTypes.TextAlignType_Right : TextAlignTypes.TextAlignType_Left;
				text.Loc = MarginsSettingsDlg.GetLength(numLoc, m_metric);
			}
			m_owner.UpdateText(text.TextPreview, text.Loc, text.AlignType, text.LocType, text.FontData, chkMarginPrint.Checked);
			DialogResult = DialogResult.OK;
		}
	}
}
