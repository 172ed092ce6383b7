/*
 * Handles the main window's Edit, View, Format and Design menus, and rebuilds a page's background
 * as one or more side-by-side parts. Most handlers pass straight to the selection helper
 * (m_mouseUtils), the edit helper (m_editUtil) or the actions manager. Several handlers redraw the
 * page sample only when that call reports a change. All of them read and change the shared album
 * state in m_commonData: the current page, its template, the album files and the config. Work on
 * an album picture follows one path: load the file from the order's pictures folder, change it,
 * save it and its thumbnail, then redraw every page listed in the picture's Used list.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security;
using TelbeLia;
using TelbeLia.Files;
using TelbeLia.Objects;
using AlbumMaker.Utils;
using TelbeLia.Controls;
using MPAlbumSDK;
using TelbeLia.Utilities;
using System.Drawing.Drawing2D;

namespace AlbumMaker
{
	public partial class MainForm : Form
	{
		#region AlbumPictureFunctions
		/// <summary>
		/// Lets the user pick how the current page background is split: none, single fold, double
		/// fold or banner hard cover. It then rebuilds the background element when the choice
		/// differs from what the page already has. The method stops at once if any background item
		/// has a Fixed or MultipleBg template, or if the album type does not allow a multi-part
		/// layout. Every change asks for confirmation, with No as the default button, and saves an
		/// undo step before the background is cleared.
		/// </summary>
		public void SetMultiPartLayoutOnCurrentAlbumPage()
		{
			for (int i = 0; i < m_commonData.PageTemplate1.BgElement.Items.Count; i++)
			{
				if (m_commonData.PageTemplate1.BgElement.Items[i].Template != null)
				{
					if (m_commonData.PageTemplate1.BgElement.Items[i].Template.EditType == EditTypes.Fixed ||
						m_commonData.PageTemplate1.BgElement.Items[i].Template.EditType == EditTypes.MultipleBg)
					{
						return;
					}
				}
			}

			//Can be in the above loop, but shows document size messages.
			if (!GeneralUtils.AllowMultiPartLayout( m_commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType( m_commonData, m_commonData.Page1  )))
				return;

			// Part widths are fractions of the page width, rounded to 4 decimals. For example,
			// FoldingSpace 20, CoverPhisicalWidth 5 and SizeX 400 give foldLength 0.05,
			// coverPhisicalLength 0.0125 and calculatedTotal 1 - 0.1 - 0.025 = 0.875. Each layout
			// below sums to 1.
			double foldLength = Math.Round(m_commonData.AlbumData.AlbumTypeData.CoverMarks.FoldingSpace / m_commonData.PageTemplate1.SizeX, 4);
			double coverPhisicalLength = Math.Round(m_commonData.AlbumData.AlbumTypeData.CoverMarks.CoverPhisicalWidth / m_commonData.PageTemplate1.SizeX, 4);
			double calculatedTotal = Math.Round(1 - 2 * foldLength - 2 * coverPhisicalLength, 4);

			SelectMultipleBgLayoutDlg selectMultipleBgLayout = new SelectMultipleBgLayoutDlg();
			selectMultipleBgLayout.BackColor = this.BackColor;
			selectMultipleBgLayout.ForeColor = this.ForeColor;
			selectMultipleBgLayout.Rtl = m_commonData.AlbumData.AlbumTypeData.RightToLeft;

			// The dialog is preset only when the background already holds multiple images. The
			// current layout is inferred from the item count: 1 gives none, 3 gives a single or
			// double fold, 5 gives a banner, and any other count gives none.
			if (m_commonData.PageTemplate1.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages)
			{
				if (m_commonData.PageTemplate1.BgElement.Items.Count == 1)
				{
					selectMultipleBgLayout.MultiPratLayout = MultiPratBgLayout.None;
				}
				else if (m_commonData.PageTemplate1.BgElement.Items.Count == 3)
				{
					// With three parts, a first part equal to foldLength within 0.0001 means
					// single fold, because a double fold's first part also includes the cover
					// width.
					if (Math.Abs(Math.Round(m_commonData.PageTemplate1.BgElement.Items[0].RelativeWidth - foldLength, 4)) <= 1.0/Math.Pow(10, 4))
					{
						selectMultipleBgLayout.MultiPratLayout = MultiPratBgLayout.SingleFold;
					}
					else
					{
						selectMultipleBgLayout.MultiPratLayout = MultiPratBgLayout.DoubleFold;
					}
				}
				else if (m_commonData.PageTemplate1.BgElement.Items.Count == 5)
				{
					selectMultipleBgLayout.MultiPratLayout = MultiPratBgLayout.BannerHardCover;
				}
				else
				{
					selectMultipleBgLayout.MultiPratLayout = MultiPratBgLayout.None;
				}
			}
			
			if (selectMultipleBgLayout.ShowDialog() == DialogResult.OK)
			{
				if (selectMultipleBgLayout.MultiPratLayout == MultiPratBgLayout.None)
				{
					// Choosing none when the page already has a single part does nothing, so an
					// unchanged choice never clears the background.
					if (m_commonData.PageTemplate1.BgElement.Items.Count != 1)
					{
						if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(TelbeLia.Messages.ID.ChangeMultiPageLayout),
							ApplicationTexts.Global.Text(TelbeLia.Messages.ID.ChangeMultiPageLayoutTitle),
							MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
							return;

						// The undo step must be recorded before ClearBgElement; otherwise the old
						// background cannot be restored.
						m_commonData.PageData1.AddUndo();
						ClearBgElement();
						TemplateFile.SetMultipleBackgrond(m_commonData.PageTemplate1, 1);
						UpdateDisplayedSample();
					}
				}
				else if (selectMultipleBgLayout.MultiPratLayout == MultiPratBgLayout.DoubleFold)
				{
					// The count test comes first, so Items[0] is only read when three items exist.
					// The page is rebuilt when it is not already a double fold, meaning its first
					// part matches foldLength. With the example numbers the new parts are 0.0625,
					// 0.875 and 0.0625.
					if ((m_commonData.PageTemplate1.BgElement.Items.Count != 3) ||
							(Math.Abs(Math.Round(m_commonData.PageTemplate1.BgElement.Items[0].RelativeWidth - foldLength, 4)) <= 1.0/Math.Pow(10, 4)))
					{
						if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(TelbeLia.Messages.ID.ChangeMultiPageLayout),
							ApplicationTexts.Global.Text(TelbeLia.Messages.ID.ChangeMultiPageLayoutTitle),
							MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
							return;

						m_commonData.PageData1.AddUndo();
						ClearBgElement();
						TemplateFile.SetMultipleBackgrond(m_commonData.PageTemplate1, new double[] { foldLength + coverPhisicalLength, calculatedTotal, foldLength + coverPhisicalLength });
						UpdateDisplayedSample();
					}
				}
				else if (selectMultipleBgLayout.MultiPratLayout == MultiPratBgLayout.SingleFold)
				{
					// The page is rebuilt unless it already has three parts with a first part of
					// foldLength. The middle part takes both cover widths: 0.05, 0.9, 0.05 in the
					// example.
					if ((m_commonData.PageTemplate1.BgElement.Items.Count != 3) ||
							!(Math.Abs(Math.Round(m_commonData.PageTemplate1.BgElement.Items[0].RelativeWidth - foldLength, 4)) <= 1.0 / Math.Pow(10, 4)))
					{
						if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(TelbeLia.Messages.ID.ChangeMultiPageLayout),
							ApplicationTexts.Global.Text(TelbeLia.Messages.ID.ChangeMultiPageLayoutTitle),
							MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
							return;

						m_commonData.PageData1.AddUndo();
						ClearBgElement();
						TemplateFile.SetMultipleBackgrond(m_commonData.PageTemplate1, new double[] { foldLength, calculatedTotal + 2 * coverPhisicalLength, foldLength });
						UpdateDisplayedSample();
					}
				}
				else if (selectMultipleBgLayout.MultiPratLayout == MultiPratBgLayout.BannerHardCover)
				{
					// Five parts are read as a banner already in place, so the widths are not
					// compared. A rebuild gives fold, cover, middle, cover, fold: 0.05, 0.0125,
					// 0.875, 0.0125, 0.05 in the example.
					if (m_commonData.PageTemplate1.BgElement.Items.Count != 5)
					{
						if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(TelbeLia.Messages.ID.ChangeMultiPageLayout),
							ApplicationTexts.Global.Text(TelbeLia.Messages.ID.ChangeMultiPageLayoutTitle),
							MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
							return;

						m_commonData.PageData1.AddUndo();
						ClearBgElement();
						TemplateFile.SetMultipleBackgrond(m_commonData.PageTemplate1, new double[] { foldLength, coverPhisicalLength, calculatedTotal, coverPhisicalLength, foldLength });
						UpdateDisplayedSample();
					}
				}

			}
		}

		#endregion
		#region Edit Menu functions 

		/// <summary>
		/// Menu entries are refreshed only while the Edit menu is both enabled and visible.
		/// </summary>
		private void menuEdit_Popup( object sender, EventArgs e )
		{
			if( miEdit.Enabled && miEdit.Visible )
				m_editUtil.DisplayEditMenu();
		}

		private void miEditUndo_Click( object sender, EventArgs e )
		{
			Undo();
		}

		private void miEditRedo_Click( object sender, EventArgs e )
		{
			Redo();
		}

		private void miEditCopy_Click( object sender, EventArgs e )
		{
			m_mouseUtils.CopySelected();
		}

		private void miEditPaste_Click( object sender, EventArgs e )
		{
			m_mouseUtils.PasteSelected();
		}

		/// <summary>
		/// Empties the picture slots among the selected elements, and only in album display. Slots
		/// with no file name are skipped. One undo step covers the whole batch and is added just
		/// before the first real change. If nothing changed, no undo is added and the sample is not
		/// redrawn.
		/// </summary>
		private void miEditClearSelected_Click( object sender, EventArgs e )
		{
			if( m_commonData.DisplayType != DisplayTypes.Album )
				return;

			bool bUndoAdded = false;
			foreach( TmplFileElement tmplElem in m_mouseUtils.SelectedElements )
			{
				if( tmplElem is PicInstance )
				{
					PicInstance picInstance = tmplElem as PicInstance;
					if( !string.IsNullOrEmpty( picInstance.FileName ) )
					{
						if( !bUndoAdded )
						{
							m_commonData.PageData1.AddUndo();
							bUndoAdded = true;
						}

						// The usage record is removed while FileName still holds the name; the
						// name is cleared only afterwards. The slot's actions are dropped as well,
						// so no per-picture design remains on the empty slot.
						RemoveImageUsage( picInstance.FileName, (int)GeneralUtils.ImageUsage.PageInstance, m_commonData.Page1 );
						picInstance.FileName = string.Empty;
						picInstance.Actions.Clear();
					}
				}

			}
			if( bUndoAdded )
				UpdateDisplayedSample();
		}

		/// <summary>
		/// Selects every thumbnail and reuses the selected-images removal, including its warning
		/// prompt. The selection is cleared afterwards.
		/// </summary>
		private void miImagesAlbumImagesRemoveAll_Click( object sender, EventArgs e )
		{
			if( m_commonData.DisplayType != DisplayTypes.Album )
				return;
			foreach( ListViewItem item in ltvAlbPicThumbnails.Items )
				item.Selected = true;

			RemoveSelecedImages();
			ltvAlbPicThumbnails.SelectedItems.Clear();
		}

		private void miEditCopyBG_Click( object sender, EventArgs e )
		{
			m_mouseUtils.CopyBG();
		}

		private void miEditPasteBG_Click( object sender, EventArgs e )
		{
			// The plain paste entries pass false to PasteBG, PasteFrame, PasteMask, PasteEffect
			// and PasteOpacity; the matching "SpecialAll" entries below pass true.
			m_mouseUtils.PasteBG( false );
		}

		private void miEditPasteDesign_Click( object sender, EventArgs e )
		{
			m_mouseUtils.PastePictureDesign();
		}

		private void miEditPasteFrame_Click( object sender, EventArgs e )
		{
			m_editUtil.PasteFrame( false );
		}

		private void miEditPasteMask_Click( object sender, EventArgs e )
		{
			m_editUtil.PasteMask( false );
		}

		private void miEditPasteEffect_Click( object sender, EventArgs e )
		{
			m_editUtil.PasteEffect( false );
		}

		private void miEditPasteOpacity_Click( object sender, EventArgs e )
		{
			m_editUtil.PasteOpacity( false );
		}

		private void miEditPasteSpecialAllDesign_Click( object sender, EventArgs e )
		{
			m_mouseUtils.PastePictureDesignForAllPages();
		}

		private void miEditPasteSpecialAllFrame_Click( object sender, EventArgs e )
		{
			m_editUtil.PasteFrame( true );
		}

		private void miEditPasteSpecialAllMask_Click( object sender, EventArgs e )
		{
			m_editUtil.PasteMask( true );
		}

		private void miEditPasteSpecialAllEffect_Click( object sender, EventArgs e )
		{
			m_editUtil.PasteEffect( true );
		}

		private void miEditPasteSpecialAllOpacity_Click( object sender, EventArgs e )
		{
			m_editUtil.PasteOpacity( true );
		}

		private void miEditPasteSpecialAllBackground_Click( object sender, EventArgs e )
		{
			m_mouseUtils.PasteBG( true );
		}

		private void miEditDelete_Click( object sender, EventArgs e )
		{
			m_mouseUtils.RemoveSelectedElements();
		}

		private void miEditSelAll_Click( object sender, EventArgs e )
		{
			m_mouseUtils.SelectAllElements( true );
		}
		#endregion

		#region View Menu functions 
		private void miViewHtmlPreview_Click( object sender, System.EventArgs e )
		{
			// The album is saved first so the sample images reflect the current state. A failed
			// sample only shows a message, and the preview is still made: its pages (Album.htm in
			// <order number>_Preview of the temp folder) are shown in the HTML viewer.
			SaveAlbum( true, true, true );

			if( !m_albumIo.CreateAlbumSampleImages( this, true, TelbeLia.Messages.ID.AlbumHasNoImages ) )
				CultureSupport.ShowMessageBox( ApplicationTexts.Global.Text( TelbeLia.Messages.ID.ErrPageSample ), ApplicationTexts.Global.Text( TelbeLia.Messages.ID.ErrPageSampleTitle ) );

			GeneralUtils.ShowHtml( new AlbumMaker.Tools.HTMLPreviewCreator( m_commonData, m_commonData.ConfigData.TempFolder ).CreateHTMLPreview() );
		}

		/// <summary>
		/// Refresh repaints the form before saving, and the report is shown only when SaveAlbum
		/// returns true. The HTML preview above does not check the save result.
		/// </summary>
		private void miViewReport_Click( object sender, System.EventArgs e )
		{
			this.Refresh();
			if( SaveAlbum( true, true ) )
				GeneralUtils.ShowHtml( GeneralUtils.CreateReport( m_commonData ) );
		}

		/// <summary>
		/// The general design and the templates entries both open panel 0.
		/// </summary>
		private void miViewGeneralDesign_Click( object sender, EventArgs e )
		{
			toolboxSimpleCtrl1.ActivatePanel( 0 );
		}

		private void miViewFrames_Click( object sender, System.EventArgs e )
		{
			toolboxSimpleCtrl1.ActivatePanel( 2 );
		}

		private void miViewMasks_Click( object sender, System.EventArgs e )
		{
			toolboxSimpleCtrl1.ActivatePanel( 3 );
		}
		private void miViewEffects_Click( object sender, System.EventArgs e )
		{
			toolboxSimpleCtrl1.ActivatePanel( 4 );
		}
		private void miViewBG_Click( object sender, System.EventArgs e )
		{
			toolboxSimpleCtrl1.ActivatePanel( 5 );
		}
		private void miViewTemplates_Click( object sender, System.EventArgs e )
		{
			toolboxSimpleCtrl1.ActivatePanel( 0 );
		}

		private void miViewCliparts_Click( object sender, System.EventArgs e )
		{
			toolboxSimpleCtrl1.ActivatePanel( 1 );
		}
		#endregion

		#region Format Menu functions

		private void miFormat_Popup( object sender, System.EventArgs e )
		{
			if( miFormat.Enabled && miFormat.Visible )
				m_editUtil.DisplayFormatMenu();
		}

		/// <summary>
		/// The image size entries reuse the crop button handlers with null sender and arguments, so
		/// those handlers must not depend on either.
		/// </summary>
		private void miFormatImageSizeOrig_Click( object sender, System.EventArgs e )
		{
			btnCancelCrop_Click( null, null );
		}

		private void miFormatImageSizeCrop_Click( object sender, System.EventArgs e )
		{
			this.btnCrop_Click( null, null );
		}

		private void miFormatImageSizeFill_Click( object sender, System.EventArgs e )
		{
			m_actionsManager.ApplyAutoTrim( AutoTrimTypes.Fill, true );
		}

		private void miFormatImageSizeFit_Click( object sender, System.EventArgs e )
		{
			m_actionsManager.ApplyAutoTrim( AutoTrimTypes.Fit, true );
		}

		/// <summary>
		/// True flips the selected elements horizontally and false flips them vertically.
		/// </summary>
		private void miFormatFlipHorizontal_Click( object sender, System.EventArgs e )
		{
			m_editUtil.FlipSelectedElements( true );
		}

		private void miFormatFlipVertical_Click( object sender, System.EventArgs e )
		{
			m_editUtil.FlipSelectedElements( false );
		}

		private void miFormatImageSizeSetAsBG_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.SetSelectedElementsAsPageBg();
		}

		private void miFormatSameSizeBoth_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.SameSizeBoth();
		}

		private void miFormatSameSizeH_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.SameSizeHeight();
		}

		private void miFormatSameSizeW_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.SameSizeWidth();
		}

		/// <summary>
		/// Saddle-stitched albums always use plain page centering. Otherwise a DoublePage
		/// background layout uses the spread-aware vertical centering, and any other layout uses
		/// plain page centering.
		/// </summary>
		private void miFormatCenterInPageV_Click( object sender, System.EventArgs e )
		{
			if (m_commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch)
			{
				m_mouseUtils.CenterInPageV();
				return;
			}

			if (m_commonData.PageTemplate1.BgElement.Layout == BgFileElement.BackgroundLayout.DoublePage)
			{
				m_mouseUtils.CenterInPageInSpreadV();
				return;
			}

			m_mouseUtils.CenterInPageV();
		}

		/// <summary>
		/// Saddle-stitched albums use plain page centering. Otherwise a DoublePage background
		/// layout calls CenterInPageH and any other layout calls CenterInPageInSpreadH.
		/// </summary>
		private void miFormatCenterInPageH_Click( object sender, System.EventArgs e )
		{
			if (m_commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch)
			{
				m_mouseUtils.CenterInPageH();
				return;
			}

			if (m_commonData.PageTemplate1.BgElement.Layout == BgFileElement.BackgroundLayout.DoublePage)
			{
				m_mouseUtils.CenterInPageH();
			}
			else
			{						
				m_mouseUtils.CenterInPageInSpreadH();
			}
		}

		private void miFormatCenterInDoublePageH_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.CenterInPageH();
		}

		private void miFormatSpacingHEqual_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.MakeSpacingHEqual();
		}

		private void miFormatSpacingVEqual_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.MakeSpacingVEqual();
		}

		private void miFormatSpacingRemoveH_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.MakeRemoveHSpacing();
		}

		private void miFormatSpacingRemoveV_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.MakeRemoveVSpacing();
		}

		private void miFormatAlignLeft_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.AlignLefts();
		}

		private void miFormatAlignCenter_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.AlignCenters();
		}

		private void miFormatAlignRight_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.AlignRights();
		}

		private void miFormatAlignTop_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.AlignTops();
		}

		private void miFormatAlignMiddle_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.AlignMiddles();
		}

		private void miFormatAlignBottom_Click( object sender, System.EventArgs e )
		{
			m_mouseUtils.AlignBottoms();
		}

		/// <summary>
		/// The four ordering entries redraw the sample only when the move reports that the z-order
		/// changed.
		/// </summary>
		private void miFormatOrderToFront_Click( object sender, System.EventArgs e )
		{
			if( m_mouseUtils.BringToFrontSelectedElement() )
				UpdateDisplayedSample();
		}

		private void miFormatOrderToBack_Click( object sender, System.EventArgs e )
		{
			if( m_mouseUtils.SendToBackSelectedElement() )
				UpdateDisplayedSample();
		}

		private void miFormatOrderForward_Click( object sender, System.EventArgs e )
		{
			if( m_mouseUtils.MoveForwardSelectedElement() )
				UpdateDisplayedSample();
		}

		private void miFormatOrderBack_Click( object sender, System.EventArgs e )
		{
			if( m_mouseUtils.MoveBackwardSelectedElements() )
				UpdateDisplayedSample();
		}

		/// <summary>
		/// incRotate is in degrees. The menu passes ±90 for quarter turns and ±5 for small steps,
		/// and the sample is redrawn only if the rotation was applied.
		/// </summary>
		private void RotateSelectedElements( int incRotate )
		{
			if( m_mouseUtils.RotateSelectedElements( incRotate ) )
				UpdateDisplayedSample();
		}

		public void miFormatRotateLeft_Click( object sender, System.EventArgs e )
		{
			this.RotateSelectedElements( -90 );
		}

		public void miFormatRotateRight_Click( object sender, System.EventArgs e )
		{
			this.RotateSelectedElements( 90 );
		}

		private void miFormatRotateRightSmall_Click( object sender, System.EventArgs e )
		{
			this.RotateSelectedElements( 5 );
		}

		private void miFormatRotateLeftSmall_Click( object sender, System.EventArgs e )
		{
			this.RotateSelectedElements( -5 );
		}

		/// <summary>
		/// Despite the name, returns true as soon as any selected thumbnail's picture is used at
		/// least once (Used.Count &gt; 0). Items whose Tag is not AlbumPicFileData are ignored, and
		/// an empty selection returns false. Callers use it to decide whether to warn before
		/// changing pictures that pages depend on.
		/// </summary>
		private bool SelectedImagesAppearMoreThanOnce( ListView.SelectedListViewItemCollection selectedItems )
		{
			bool bSelectedImagesAppearMoreThanOnce = false;
			foreach( ListViewItem item in selectedItems )
			{
				if( item.Tag != null && item.Tag is AlbumPicFileData )
				{
					AlbumPicFileData albumPicData = item.Tag as AlbumPicFileData;
					if( albumPicData.Used.Count > 0 )
					{
						bSelectedImagesAppearMoreThanOnce = true;
						break;
					}
				}
			}
			return bSelectedImagesAppearMoreThanOnce;
		}

		/// <summary>
		/// Returns the first album file whose name matches with case ignored, using the invariant
		/// culture, so "IMG.JPG" finds "img.jpg". Returns null when no file matches.
		/// </summary>
		private AlbumPicFileData FindAlbumPicFileDataByName( string pictureName )
		{
			AlbumPicFileData albumPicFileData = null;
			foreach( AlbumPicFileData curAlbumPicFileData in m_commonData.AlbumData.Files )
			{
				if( string.Compare( pictureName, curAlbumPicFileData.Name, true, CultureInfo.InvariantCulture ) == 0 )
				{
					albumPicFileData = curAlbumPicFileData;
					break;
				}
			}
			return albumPicFileData;
		}

		/// <summary>
		/// A correction takes the loaded bitmap and returns a new adjusted bitmap, or null to leave
		/// the picture unchanged.
		/// </summary>
		private delegate Bitmap ImageCorrectionRotine( Bitmap bitmap );

		/// <summary>
		/// Applies a correction to an album picture by name; a name not in the album does nothing.
		/// Both paths are built from the base folder, the order number and the picture name. The
		/// corrected bitmap overwrites the original file, and a thumbnail is written, under the
		/// configured size limit and JPEG compression. Any exception goes to
		/// GeneralUtils.OnException rather than to the caller.
		/// </summary>
		private void RunImageCorrection( string pictureName, MainForm.ImageCorrectionRotine imageCorrectionRotine )
		{
			try
			{
				AlbumPicFileData albumPicFileData = null;
				if( (albumPicFileData = FindAlbumPicFileDataByName( pictureName )) != null )
				{
					string thumbsPath = Path.Combine( FileAlbumOrder.GetAlbumThumbsFolder( m_commonData.LocalConfig.BaseFolder, m_commonData.AlbumOrderData.OrderData.Number ), pictureName );
					string picturePath = Path.Combine( FileAlbumOrder.GetAlbumPicturesFolder( m_commonData.LocalConfig.BaseFolder, m_commonData.AlbumOrderData.OrderData.Number ), pictureName );
					Bitmap adjustedBitmap = null;
					Bitmap picBmp = AlbumOrderLoader.LoadImage(picturePath);
					if( (adjustedBitmap = imageCorrectionRotine( picBmp )) != null )
					{
						// The source bitmap is released before saving, because the adjusted bitmap
						// is written to the same path it was loaded from.
						picBmp.Dispose();
						AlbumMakerIO.SaveAlbumPicture( adjustedBitmap, picturePath, picturePath, thumbsPath,
							m_commonData.LocalConfig.MaxImgSize, m_commonData.LocalConfig.MaxImgSize, (int)m_commonData.ConfigData.SentPicJpgCompression );

						UpdateAlbPicThumbnail( albumPicFileData );

						// Each entry in Used is a page index, and every page that shows the
						// picture has its sample rebuilt. A picture placed twice on one page makes
						// that page redraw twice.
						for( int nImageUsageIndex = 0; nImageUsageIndex < albumPicFileData.Used.Count; nImageUsageIndex++ )
							UpdatePageSample( (int)albumPicFileData.Used[ nImageUsageIndex ] );

						adjustedBitmap.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException(ex);
			}
		}

		public void CorrectImageColors( string pictureName )
		{
			RunImageCorrection( pictureName, new MainForm.ImageCorrectionRotine( GeneralUtils.RunImageColorCorrection ) );
		}

		public void FixRedEye( string pictureName )
		{
			RunImageCorrection( pictureName, new MainForm.ImageCorrectionRotine( GeneralUtils.RunFixRedEye ) );
		}

		/// <summary>
		/// Works only when the current selection is an image. Refresh repaints the form before the
		/// wait cursor is shown for the long correction.
		/// </summary>
		public void FixRedEye()
		{
			string selectedElementFileName = string.Empty;
			if( m_mouseUtils.IsImageSelected( ref selectedElementFileName ) )
			{
				this.Refresh();
				Application.UseWaitCursor = true;
				FixRedEye( selectedElementFileName );
				Application.UseWaitCursor = false;
			}
		}

		public void FixRedEyeOnAlbumPicture( AlbumPicFileData albumPicFileData )
		{
			Application.UseWaitCursor = true;
			FixRedEye( albumPicFileData.Name );
			Application.UseWaitCursor = false;
		}

		/// <summary>
		/// Acts only when exactly one thumbnail is selected, so a multiple selection is silently
		/// ignored.
		/// </summary>
		public void FixRedEyeOnAlbumPicture()
		{
			if( ltvAlbPicThumbnails.SelectedItems.Count == 1 )
			{
				ListViewItem item = ltvAlbPicThumbnails.SelectedItems[ 0 ];
				if( item.Tag != null && item.Tag is AlbumPicFileData )
					FixRedEyeOnAlbumPicture( item.Tag as AlbumPicFileData );
			}
		}

		public void CorrectImageColors()
		{
			string selectedElementFileName = string.Empty;
			if( m_mouseUtils.IsImageSelected( ref selectedElementFileName ) )
			{
				this.Refresh();
				Application.UseWaitCursor = true;
				CorrectImageColors( selectedElementFileName );
				Application.UseWaitCursor = false;
			}
		}

		public void CorrectImageColorsOnAlbumPicture( AlbumPicFileData albumPicFileData )
		{
			Application.UseWaitCursor = true;
			CorrectImageColors( albumPicFileData.Name );
			UpdateAlbPicThumbnail( albumPicFileData );
			Application.UseWaitCursor = false;
		}

		public void CorrectImageColorsOnAlbumPicture()
		{
			if( ltvAlbPicThumbnails.SelectedItems.Count == 1 )
			{
				ListViewItem item = ltvAlbPicThumbnails.SelectedItems[ 0 ];
				if( item.Tag != null && item.Tag is AlbumPicFileData )
					CorrectImageColorsOnAlbumPicture( item.Tag as AlbumPicFileData );
			}
		}

		/// <summary>
		/// Redraws the sample of each listed page and runs the print warning check on it. The
		/// caller's list is sorted in place, so it comes back in ascending order. A progress
		/// display is shown only for more than one page: [5, 2] becomes [2, 5], with progress from
		/// 0 to 2. Indexes with no page template are skipped, but still advance the progress.
		/// </summary>
		private void UpdateAlbumPages( List<int> pageIndexes )
		{
			pageIndexes.Sort();
			ProgressManager PM = null;
			if( pageIndexes.Count > 1 )
			{
				PM = new ProgressManager();
				PM.InitProgressDisplay( this, 0, pageIndexes.Count, 1, ApplicationTexts.Global.Text( TelbeLia.Messages.ID.PreparingPagePreview ), !ApplicationTexts.Global.RightToLeft );
			}
			for( int i = 0; i < pageIndexes.Count; i++ )
			{
				if( pageIndexes.Count > 1 )
					PM.UpdateProgress();
				TemplateFileSingle pageTemplate = m_commonData.PageTemplate( pageIndexes[ i ] );
				if( pageTemplate != null )
				{
					UpdatePageSample( pageIndexes[ i ] );
					AlbumIO.CheckIfShouldWarnForPrint( pageTemplate, pageIndexes[i] );
				}
			}
			if( pageIndexes.Count > 1 )
				PM.CleanProgressDisplay();
			this.Refresh();
		}

		public void RotateSelectedImages90( int rotate )
		{
			// The prompt appears only when a selected picture is used on some page. Answering No
			// cancels the whole batch.
			if( SelectedImagesAppearMoreThanOnce( ltvAlbPicThumbnails.SelectedItems ) && CultureSupport.ShowMessageBox( ApplicationTexts.Global.Text( TelbeLia.Messages.ID.RotatingImagesWarning ), ApplicationTexts.Global.Text( TelbeLia.Messages.ID.AreYouSure ), MessageBoxButtons.YesNo ) == DialogResult.No )
				return;

			this.Refresh();
			Application.UseWaitCursor = true;

			string orderNumber = m_commonData.AlbumOrderData.OrderData.Number;
			string baseFolder = m_commonData.LocalConfig.BaseFolder;

			List<int> pageIndexesToRefresh = new List<int>();
			foreach( ListViewItem item in ltvAlbPicThumbnails.SelectedItems )
			{
				if( item.Tag != null && item.Tag is AlbumPicFileData )
				{
					AlbumPicFileData albumPicFileData = item.Tag as AlbumPicFileData;
					// The file on disk is rotated first, then the album record, so the stored data
					// matches the saved pixels.
					GeneralUtils.RotateAlbumImage( baseFolder, orderNumber, albumPicFileData.Name, rotate, (int)m_commonData.ConfigData.SentPicJpgCompression );
					//Update album data
					albumPicFileData.Rotate90( rotate );

					//Clear the image's rotation on all the pages.
					for( int imageUsageIndex = 0; imageUsageIndex < albumPicFileData.Used.Count; imageUsageIndex++ )
					{
						// Any rotation placed on the picture on each page is cleared, since the
						// file itself is now turned. Page indexes are collected without
						// duplicates: usages on pages 3, 3 and 7 give [3, 7].
						int pageIndex = (int)albumPicFileData.Used[ imageUsageIndex ];
						GeneralUtils.ClearImageRotationFromPage( m_commonData, albumPicFileData.Name, pageIndex );
						if( !pageIndexesToRefresh.Contains( pageIndex ) )
							pageIndexesToRefresh.Add( pageIndex );
					}

					UpdateAlbPicThumbnail( albumPicFileData );

				}
			}

			// Pages are redrawn once after all pictures are rotated, so a page shared by several
			// selected pictures is rebuilt only once.
			UpdateAlbumPages( pageIndexesToRefresh );

			Application.UseWaitCursor = false;
		}

		public void RemoveSelecedImages()
		{
			// Same warning rule as rotation: the prompt appears only when a selected picture is
			// used on a page, and No cancels the whole removal.
			if( SelectedImagesAppearMoreThanOnce( ltvAlbPicThumbnails.SelectedItems ) && CultureSupport.ShowMessageBox( ApplicationTexts.Global.Text( TelbeLia.Messages.ID.DeletingImagesWarning ), ApplicationTexts.Global.Text( TelbeLia.Messages.ID.AreYouSure ), MessageBoxButtons.YesNo ) == DialogResult.No )
				return;

			this.Refresh();
			Application.UseWaitCursor = true;

			//Create a collection because we change the list view selected items.
			List<AlbumPicFileData> picturesToRemove = new List<AlbumPicFileData>();
			foreach( ListViewItem item in ltvAlbPicThumbnails.SelectedItems )
			{
				if( item.Tag != null && item.Tag is AlbumPicFileData )
					picturesToRemove.Add( item.Tag as AlbumPicFileData );

			}
			RemovePicturesFromAlbum( picturesToRemove );
			Application.UseWaitCursor = false;
		}

		#endregion
		#region Design Menu functions

		/// <summary>
		/// Sets up the Design menu each time it opens. For users who are not lab users, two entries
		/// are hidden. Every Design entry is then enabled or disabled together.
		/// </summary>
		private void menuDesign_Popup( object sender, System.EventArgs e )
		{
			if( !m_commonData.IsLabUser )
			{
				menuItem2.Visible = miDesignAdvanced.Visible = false;
			}

			bool bEnableDesignMenu = false;
			if( m_commonData != null )
			{
				bool bIsCurPageAlbumCover;
				bIsCurPageAlbumCover = false;
				// Only albums with an external cover can have a cover page here. For other albums
				// the current page is never treated as the cover.
				if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData))
				{
					bIsCurPageAlbumCover = GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1);
				}

				// The menu is enabled only for a non-cover page whose template EditType is
				// SinglePic. It stays disabled when there is no page template.
				if (!bIsCurPageAlbumCover && m_commonData.PageTemplate1 != null)
				{
					bEnableDesignMenu = (m_commonData.PageTemplate1.EditType == EditTypes.SinglePic);
				}

			}

			foreach( MenuItem item in this.miDesign.MenuItems )
			{
				item.Enabled = bEnableDesignMenu;
			}

			// The background submenu is built only when the menu is enabled.
			if( bEnableDesignMenu )
				BuildDesingBackgroundMenu();

		}

		private void miDesignFramesSet_Click( object sender, System.EventArgs e )
		{
			this.listViewFrames_DoubleClick( null, null );
		}

		private void miDesignFramesRemove_Click( object sender, System.EventArgs e )
		{
			// Removal is requested by applying an empty frame name; the mask and effect removal
			// entries below do the same.
			m_actionsManager.ApplyFrame( string.Empty, Color.White, 0.0, true );
		}

		private void miDesignMasksSet_Click( object sender, System.EventArgs e )
		{
			this.listViewMasks_DoubleClick( null, null );
		}

		private void miDesignMasksRemove_Click( object sender, System.EventArgs e )
		{
			m_actionsManager.ApplyMask( string.Empty, true );
		}

		private void miDesignEffectsSet_Click( object sender, System.EventArgs e )
		{
			this.listViewEffects_DoubleClick( null, null );
		}

		private void miDesignEffectsRemove_Click( object sender, System.EventArgs e )
		{
			m_actionsManager.ApplyEffect( string.Empty, true );
		}
		#endregion

		/// <summary>
		/// Does nothing unless CheckElementSelection succeeds. Otherwise it adds the special
		/// opacity effect through the toolbox helper.
		/// </summary>
		private void miDesignEffectsSetOpacity_Click( object sender, System.EventArgs e )
		{
			if( !this.CheckElementSelection() )
				return;

			m_toolBoxUtil.AddEffect( EffectUtils.SPECIAL_OPACITY );
		}

		private void miDesignEffectsRemoveOpacity_Click( object sender, System.EventArgs e )
		{
			this.btnRemoveElemOpacity_Click( null, null );
		}
	}
}
