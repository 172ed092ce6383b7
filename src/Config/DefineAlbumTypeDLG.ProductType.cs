/*
 * Handles the product-type part of the album type dialog: a combobox item that pairs a product
 * type with its display text, the cover-mark button, the product-type change handler, a preview
 * paint handler and a digits-only key filter. The cover-mark button opens a multi-part dialog or a
 * general one, depending on the selected printable cover. The multi-part path copies
 * m_albumData.CoverMarks into the dialog and writes values back only when the dialog returns OK. A
 * product-type change enables the allowed page-layout radio buttons, checks a default, adjusts
 * margins and hides or restores tabPage2, and then calls CheckSingleDouble.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AlbumMaker.Config
{
	/// <summary>
	/// This Dialog box collects information that defines the album type we are creating.
	/// The information includes: album type (album, Accordion, etc), 
	/// paper type, foldout, paper size.
	/// </summary>
	public partial class DefineAlbumTypeDLG : Form
	{
		/// <summary>
		/// Shared default layout values; being public and static, they are the same for every
		/// instance of the dialog.
		/// </summary>
		public static double m_defPicWidth = 10;
		public static double m_defPicHeight = 7.5;
		public static double m_defTextHeight = 2;
		public static double m_defTextTop = 2;
		public static double DefaultPictureTop = 6;

		/// <summary>
		/// This is a combobox item that will contain the AlbumProductTypes item
		/// </summary>
		internal class CmbBoxAlbumProductTypesItem
		{
			private TelbeLia.Objects.AlbumProductTypes m_type;
			/// <summary>
			/// The album type stored in a combobox
			/// </summary>
			public TelbeLia.Objects.AlbumProductTypes Type
			{ get { return m_type; } }
			private string m_title = string.Empty;
			/// <summary>
			/// the displayed text
			/// </summary>
			public string Title
			{ get { return m_title; } }

			/// <summary>
			/// the text to display in the combobox
			/// </summary>
			/// <returns>the text to display in the combobox</returns>
			public override string ToString()
			{ return m_title; }

			/// <summary>
			/// Consructor of the CmbBoxAlbumProductTypesItem class
			/// </summary>
			/// <param name="type">the album product type</param>
			/// <param name="title">the text to display in the combobox</param>
			public CmbBoxAlbumProductTypesItem(TelbeLia.Objects.AlbumProductTypes type, string title)
			{
				// The title is what ToString returns, so it is the text the combobox shows for
				// this item.
				m_type = type;
				m_title = title;
			}
		}

		/// <summary>
		/// Cover Mark
		/// </summary>
		private void HandleMultiPartCoverMark()
		{
			MultiPartCoverMarkDlg dlg = new MultiPartCoverMarkDlg();

			// Parameters:
			dlg.Metric = m_commonData.ConfigData.Unit == TelbeLia.Objects.UnitTypes.Centimeters;
			dlg.FullBleed = m_albumData.CoverMarks.FullBleed;
			dlg.FullBleedSize = m_albumData.CoverMarks.FullBleedSize;

			// Each corner checkbox is on when its bit is set in the ShowCoverMarks flags.
			dlg.CutMarkBottomLeft = (m_albumData.CoverMarks.ShowCoverMarks & TelbeLia.Objects.AlbumCoverMarks.CoverMarks.CutMarkBottomLeft) != 0;
			dlg.CutMarkBottomRight = (m_albumData.CoverMarks.ShowCoverMarks & TelbeLia.Objects.AlbumCoverMarks.CoverMarks.CutMarkBottomRight) != 0;
			dlg.CutMarkTopLeft = (m_albumData.CoverMarks.ShowCoverMarks & TelbeLia.Objects.AlbumCoverMarks.CoverMarks.CutMarkTopLeft) != 0;
			dlg.CutMarkTopRight = (m_albumData.CoverMarks.ShowCoverMarks & TelbeLia.Objects.AlbumCoverMarks.CoverMarks.CutMarkTopRight) != 0;

			dlg.CutMarkOffsetBottom = m_albumData.CoverMarks.CutMarkOffsetBottom;
			dlg.CutMarkOffsetLeft = m_albumData.CoverMarks.CutMarkOffsetLeft;
			dlg.CutMarkOffsetTop = m_albumData.CoverMarks.CutMarkOffsetTop;
			dlg.CutMarkOffsetRight = m_albumData.CoverMarks.CutMarkOffsetRight;

			dlg.CutMarkSizeBottom = m_albumData.CoverMarks.CutMarkSizeBottom;
			dlg.CutMarkSizeLeft = m_albumData.CoverMarks.CutMarkSizeLeft;
			dlg.CutMarkSizeTop = m_albumData.CoverMarks.CutMarkSizeTop;
			dlg.CutMarkSizeRight = m_albumData.CoverMarks.CutMarkSizeRight;

			dlg.CutMarkOffsetX = m_albumData.CoverMarks.CutMarkOffsetX;
			dlg.CutMarkOffsetY = m_albumData.CoverMarks.CutMarkOffsetY;

			dlg.FoldingMark = m_albumData.CoverMarks.ShowFoldingMarks;
			// The dialog is only shown the folding mark height; on OK the spine mark height is
			// overwritten with the same value.
			dlg.FoldingMarkSize = m_albumData.CoverMarks.FoldingMarkHeight;

			if (dlg.ShowDialog() == DialogResult.OK)
			{

				// Assigns FullBleed and branches on the new value. With full bleed on, only
				// FullBleedSize is saved and the four cut-mark offsets keep their old values; with
				// it off, the offsets are saved and FullBleedSize is left unchanged.
				if (m_albumData.CoverMarks.FullBleed = dlg.FullBleed)
				{
					m_albumData.CoverMarks.FullBleedSize = dlg.FullBleedSize;
				}
				else
				{
					m_albumData.CoverMarks.CutMarkOffsetBottom = dlg.CutMarkOffsetBottom;
					m_albumData.CoverMarks.CutMarkOffsetLeft = dlg.CutMarkOffsetLeft;
					m_albumData.CoverMarks.CutMarkOffsetTop = dlg.CutMarkOffsetTop;
					m_albumData.CoverMarks.CutMarkOffsetRight = dlg.CutMarkOffsetRight;
				}

				// Clears all flags first so that a corner unchecked in the dialog is removed; the
				// flags are then rebuilt from the four checkboxes.
				m_albumData.CoverMarks.ShowCoverMarks = 0;

				if (dlg.CutMarkBottomLeft)
					m_albumData.CoverMarks.ShowCoverMarks |= TelbeLia.Objects.AlbumCoverMarks.CoverMarks.CutMarkBottomLeft;

				if (dlg.CutMarkBottomRight)
					m_albumData.CoverMarks.ShowCoverMarks |= TelbeLia.Objects.AlbumCoverMarks.CoverMarks.CutMarkBottomRight;

				if (dlg.CutMarkTopLeft)
					m_albumData.CoverMarks.ShowCoverMarks |= TelbeLia.Objects.AlbumCoverMarks.CoverMarks.CutMarkTopLeft;

				if (dlg.CutMarkTopRight)
					m_albumData.CoverMarks.ShowCoverMarks |= TelbeLia.Objects.AlbumCoverMarks.CoverMarks.CutMarkTopRight;

				m_albumData.CoverMarks.CutMarkSizeBottom = dlg.CutMarkSizeBottom;
				m_albumData.CoverMarks.CutMarkSizeLeft = dlg.CutMarkSizeLeft;
				m_albumData.CoverMarks.CutMarkSizeTop = dlg.CutMarkSizeTop;
				m_albumData.CoverMarks.CutMarkSizeRight = dlg.CutMarkSizeRight;

				m_albumData.CoverMarks.CutMarkOffsetX = dlg.CutMarkOffsetX;
				m_albumData.CoverMarks.CutMarkOffsetY = dlg.CutMarkOffsetY;

				// A chained assignment sets both spine and folding marks to the dialog's choice.
				// The heights are updated only when the marks are on, so turning the marks off
				// keeps the previous heights.
				if (m_albumData.CoverMarks.ShowSpineMarks = m_albumData.CoverMarks.ShowFoldingMarks = dlg.FoldingMark)
				{
					m_albumData.CoverMarks.SpineMarkHeight = m_albumData.CoverMarks.FoldingMarkHeight = dlg.FoldingMarkSize;
				}
			}
		}

		private void btnCoverMark_Click(object sender, System.EventArgs e)
		{
			// Only the editable multi-cover type uses the multi-part dialog; every other cover
			// type goes to the general cover mark dialog.
			if (GetSelectedPrintableCover() == TelbeLia.Objects.EditableCoverTypes.EditableMultiCover)
			{
				HandleMultiPartCoverMark();
			}
			else
			{
				// The general dialog gets the shared data objects, and its result is not checked
				// here.
				CoverMakrDlg criteria = new CoverMakrDlg(m_commonData, m_albumData);
				criteria.ShowDialog();
			}
		}

		private void productTypeCtl_SelectedValueChanged(object sender, System.EventArgs e)
		{
			TelbeLia.Objects.AlbumProductTypes prodType = SelectedProductType;

			// The label text id differs for saddle stitch and wire binder albums versus all other
			// product types.
			doublePageWithBack.Text = TelbeLia.Utilities.ApplicationTexts.Global.Text(
				(prodType == TelbeLia.Objects.AlbumProductTypes.SaddleStitchAlbum
				|| prodType == TelbeLia.Objects.AlbumProductTypes.WireBinder) ? 56013 : 56014);

			// media type - album
			if (prodType == TelbeLia.Objects.AlbumProductTypes.Album)
			{
				// Each branch enables only the page layouts allowed for the product type and
				// checks a default. Product types not listed leave the radio buttons as they were.
				doublePageWithBack.Enabled = false;
				doublePageWithoutBack.Enabled = true;
				singlePageWithBack.Enabled = true;
				singlePageWithoutBack.Enabled = true;
				doublePageWithoutBack.Checked = true;
			}
				// media type - accordion with back
			else if (prodType == TelbeLia.Objects.AlbumProductTypes.AccordionWithBack)
			{
				doublePageWithBack.Enabled = true;
				doublePageWithoutBack.Enabled = false;
				singlePageWithBack.Enabled = false;
				singlePageWithoutBack.Enabled = false;
				doublePageWithBack.Checked = true;
			}
				// media type - glossy photo, or portfolio
			else if (prodType == TelbeLia.Objects.AlbumProductTypes.GlossyPhoto || prodType == TelbeLia.Objects.AlbumProductTypes.PortfolioAlbum)
			{
				doublePageWithBack.Enabled = false;
				doublePageWithoutBack.Enabled = false;
				singlePageWithBack.Enabled = true;
				singlePageWithoutBack.Enabled = true;
				singlePageWithoutBack.Checked = true;
			}
				// media type - Photo Paper
			else if (prodType == TelbeLia.Objects.AlbumProductTypes.PhotoPaper)
			{
				// For photo paper, doublePageWithBack is enabled, but the checked default is
				// singlePageWithoutBack.
				doublePageWithBack.Enabled = true;
				doublePageWithoutBack.Enabled = false;
				singlePageWithBack.Enabled = false;
				singlePageWithoutBack.Enabled = true;
				singlePageWithoutBack.Checked = true;
			}
				// media type - Saddle stitch
			else if (prodType == TelbeLia.Objects.AlbumProductTypes.SaddleStitchAlbum)
			{
				doublePageWithBack.Enabled = true;
				doublePageWithoutBack.Enabled = true;
				singlePageWithBack.Enabled = false;
				singlePageWithoutBack.Enabled = false;
				doublePageWithoutBack.Checked = true;
			}
			else if (prodType == TelbeLia.Objects.AlbumProductTypes.WireBinder)
			{
				doublePageWithBack.Enabled = true;
				doublePageWithBack.Checked = true;
				doublePageWithoutBack.Enabled = true;
				singlePageWithBack.Enabled = false;
				singlePageWithoutBack.Enabled = false;
			}

			if (prodType == TelbeLia.Objects.AlbumProductTypes.SaddleStitchAlbum)
			{
				// Copying the right margin to the left margin makes the two side margins equal for
				// saddle stitch.
				m_albumData.PrintData.LeftMargin = m_albumData.PrintData.RightMargin;
				chkSaddleStitchSeparateCover.Visible = true;
				grpPrintableCover.Visible = false;

				if (tabControl1.TabPages.Contains(tabPage2))
				{
					// Stores the page's current index in its Tag before removal, so the else
					// branch can put it back in the same position.
					tabPage2.Tag = tabControl1.TabPages.IndexOf(tabPage2);
					tabControl1.TabPages.Remove(tabPage2);
				}
			}
			else if (prodType == TelbeLia.Objects.AlbumProductTypes.WireBinder)
			{
				chkSaddleStitchSeparateCover.Visible = true;
				grpPrintableCover.Visible = false;

				m_albumData.PrintData.LeftMargin = m_albumData.PrintData.RightMargin;
				// Wire binder also copies the top margin to the bottom margin, in addition to the
				// equal side margins.
				m_albumData.PrintData.BottomMargin = m_albumData.PrintData.TopMargin;

				if (tabControl1.TabPages.Contains(tabPage2))
				{
					tabPage2.Tag = tabControl1.TabPages.IndexOf(tabPage2);
					tabControl1.TabPages.Remove(tabPage2);
				}
			}
			else
			{
				chkSaddleStitchSeparateCover.Visible = false;
				grpPrintableCover.Visible = true;

				if (!tabControl1.TabPages.Contains(tabPage2))
				{
					// If no index was saved, the page is added at the end instead of being
					// inserted at its old position.
					if (tabPage2.Tag != null && tabPage2.Tag is int)
					{
						tabControl1.TabPages.Insert((int)tabPage2.Tag, tabPage2);
					}
					else
					{
						tabControl1.TabPages.Add(tabPage2);
					}
				}
			}


			// Runs after the radio states and the tab page have been settled for the new product
			// type.
			CheckSingleDouble();
		}
		private enum PageSide { fullPage = 0, RightSide = 1, LeftSide = 2, TopSide = 4, BottomSide = 5 };

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			// Draws the preview into whichever control raised the event, mirrored according to
			// rightLeftCtl.
			if (sender is Control)
				TelbeLia.Utilities.MultiPratBgPreviewPainter.PreviewPaint(sender as Control, e, 
					TelbeLia.Utilities.MultiPratBgLayout.TopCoverStripeAndBackGround, true, rightLeftCtl.Checked);
		}

		private void minNumPagesCtl_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A digit sets Handled to false, so the key is accepted. A non-digit, non-control key
			// leaves Handled true, so it is rejected. A control key sets Handled back to false and
			// enters the block.
			if ((e.Handled = !(char.IsDigit(e.KeyChar))) && !(e.Handled = !char.IsControl(e.KeyChar)))
			{
				// For Ctrl+V, the clipboard text decides whether the paste is allowed.
				if (e.KeyChar == 22)	// ^V
				{
					string txtClp = Clipboard.GetText();
					// Blocks the paste at the first non-digit; for example, "12a" sets Handled at
					// index 2 and breaks. An empty clipboard leaves Handled false, so the paste
					// goes through.
					for (int i = 0; i < txtClp.Length; i++)
					{
						if (e.Handled = !(char.IsDigit(txtClp[i])))
							break;
					}
				}
			}
		}
	}
}
