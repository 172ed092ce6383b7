/*
 * Implements the finish stage and side buttons of the album type dialog. It picks and shows the
 * cover size, opens the margin, text and cut-mark dialogs, and on Finish writes the album and its
 * template set to disk. Finish runs CheckData, SaveData, an optional RenameAlbum,
 * CopyAlbumPreviewPictures, then NewTemplateSet or UpdateTemplate, SaveAlbm and
 * AddMissingOutputsets, and it stops at the first step that returns false. The template set work
 * shares m_templatesetData. That set is loaded or built, pruned by RemoveNonRelevantTSPages and
 * filled by AddMissingTSPages and AddTSPage. SaveAlbmc writes it, and ResizeTemplate rescales each
 * page's .pck file and renders its sample image.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Utilities;
using TelbeLia.Objects;
using TelbeLia.Files;


namespace AlbumMaker.Config
{
	public partial class DefineAlbumTypeDLG : System.Windows.Forms.Form
	{
		/// <summary>
		/// Opens the output size dialog with the current cover size and converts its result back
		/// into stored cover data. If the size the user picks differs from the stored one, the
		/// cover size and the printed cover area inside its margins are both recomputed.
		/// </summary>
		private void btnSelectCover_Click(object sender, System.EventArgs e)
		{
			OutputSetDlg dlg = new OutputSetDlg(m_commonData, m_albumData);
			dlg.Outputset.Height = m_albumData.PrintData.CoverHeight;
			dlg.Outputset.Width = m_albumData.PrintData.CoverWidth;
			// For a spiral cover the stored width spans both sides. The size dialog is given a
			// single side, so 600 is shown as 300.
			if (this.spiralCoverYN.Checked)
				dlg.Outputset.Width /=2;

			DialogResult dlgRes = dlg.ShowDialog();
			if(dlgRes == DialogResult.Cancel)
				return;

			// A portrait choice swaps the two sides. For example, 30 by 20 becomes 20 wide and 30
			// high.
			if (dlg.Portrait)
			{
				double tmp = dlg.Outputset.Width;
				dlg.Outputset.Width = dlg.Outputset.Height;
				dlg.Outputset.Height = tmp;
			}

			if (this.spiralCoverYN.Checked)
				dlg.Outputset.Width *= 2;

			// If both sides are within 0.01 of the stored size, the method returns early, so the
			// printed cover sizes are not recomputed for an unchanged choice.
			if (Math.Abs(dlg.Outputset.Width - m_albumData.PrintData.CoverWidth) < 0.01 &&
				Math.Abs(dlg.Outputset.Height - m_albumData.PrintData.CoverHeight) < 0.01)
				return;

			m_albumData.PrintData.CoverWidth = dlg.Outputset.Width;
			m_albumData.PrintData.CoverHeight = dlg.Outputset.Height;
			m_albumData.PrintedCoverSizeY = dlg.Outputset.Height;
			// A dynamic spine takes the minimum spine width and one left margin off the width;
			// other covers lose two left margins. With width 60, margin 1 and spine 2 this gives
			// 57, and otherwise 58.
			if (GetSelectedPrintableCover() == TelbeLia.Objects.EditableCoverTypes.CoverWithDynamicSpine)
				m_albumData.PrintedCoverSizeX = dlg.Outputset.Width - m_albumData.PrintData.MinSplineWidth - m_albumData.PrintData.CoverLeftMargin;
			else
				m_albumData.PrintedCoverSizeX = dlg.Outputset.Width - 2 * m_albumData.PrintData.CoverLeftMargin;

			UpdateCoverSizeDisplay();
		}


		/// <summary>
		/// Writes the cover size boxes from the album data and redraws the previews. The width box
		/// colour is reset first, so a red mark from an earlier call is cleared. A non-editable
		/// cover empties the boxes and returns without redrawing.
		/// </summary>
		private void UpdateCoverSizeDisplay()
		{
			coverSizeWidth.BackColor = Color.FromKnownColor(KnownColor.Control);

			if (GetSelectedPrintableCover() == TelbeLia.Objects.EditableCoverTypes.NONEDITABLE)
			{
				printCover.Text = "";
				coverSizeWidth.Text = "";
				coverSizeHeight.Text = "";
				return;
			}

			// For spiral binding the printed width plus two margins should match the full cover
			// width. For example, a printed width of 55 with margin 1 gives 57, which is more than
			// 0.5 away from a cover of 60, so the box turns red.
			if (GetSelectedPrintableCover() == TelbeLia.Objects.EditableCoverTypes.SpiralBinding &&
				Math.Abs(m_albumData.PrintedCoverSizeX + m_albumData.PrintData.CoverLeftMargin * 2 - m_albumData.PrintData.CoverWidth) > 0.5)
				coverSizeWidth.BackColor = Color.Red;


			double width = m_albumData.PrintData.CoverWidth;
			double height = m_albumData.PrintData.CoverHeight;
			string UnitStr = m_commonData.UnitStr;

			// Sizes are stored in centimeters. Other units divide by 2.54. A spiral cover shows
			// one side first and the full spread in parentheses.
			if (m_commonData.ConfigData.Unit == TelbeLia.Objects.UnitTypes.Centimeters)
			{
				if (this.spiralCoverYN.Checked)
				{
					printCover.Text = (width / 2).ToString("0.000") + "X" + height.ToString("0.000") + " (" + width.ToString("0.000") + "X" + height.ToString("0.000") + ") " + UnitStr;
					coverSizeWidth.Text = (m_albumData.PrintedCoverSizeX / 2).ToString("0.000") + " (" + (m_albumData.PrintedCoverSizeX).ToString("0.000") + ") " + UnitStr; 
				}
				else
				{
					printCover.Text = width.ToString("0.000") + "X" + height.ToString("0.000") + " " + UnitStr;
					// In the non-spiral branches the width and height boxes show only the number,
					// without the unit string.
					coverSizeWidth.Text = m_albumData.PrintedCoverSizeX.ToString("0.000");  
				}
				coverSizeHeight.Text = height.ToString("0.000");
			}
			else
			{
				// A spiral cover 60.96 wide in non-centimeter units shows 12.000 for one side,
				// followed by 24.000 for the full spread in parentheses.
				if (this.spiralCoverYN.Checked)
				{
					printCover.Text = (width / 2 / 2.54).ToString("0.000") + "X" + (height / 2.54).ToString("0.000") + " (" + (width / 2.54).ToString("0.000") + "X" + (height / 2.54).ToString("0.000") + ") " + UnitStr;
					coverSizeWidth.Text = (m_albumData.PrintedCoverSizeX / 2 / 2.54).ToString("0.000") + " (" + (m_albumData.PrintedCoverSizeX / 2.54).ToString("0.000") + ") " + UnitStr; 
				} 
				else
				{
					printCover.Text = (width / 2.54).ToString("0.000") + "X" + (height / 2.54).ToString("0.000") + " " + UnitStr;
					coverSizeWidth.Text = (m_albumData.PrintedCoverSizeX / 2.54).ToString("0.000");  
				}
				coverSizeHeight.Text = (height / 2.54).ToString("0.000");
			}

			// All preview controls are redrawn so that they pick up the new cover size.
			leftCoverPreviewCtl.Refresh();
			rightCoverPreviewCtl.Refresh();
			doubleCoverPreviewCtl.Refresh();
			pictureBox1.Refresh();
		}


		/// <summary>
		/// The folder browser starts at the folder already typed. Cancelling leaves the text box as
		/// it was.
		/// </summary>
		private void btnSelectHotFolder_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderDlg = new FolderBrowserDialog();
			folderDlg.SelectedPath = hotFolderCtl.Text;
			folderDlg.Description = ApplicationTexts.Global.Text(13053);
			DialogResult dlgRes = folderDlg.ShowDialog();
			if(dlgRes == DialogResult.Cancel)
				return;

			hotFolderCtl.Text = folderDlg.SelectedPath;
		}

		/// <summary>
		/// The cut marks dialog needs a page width and at least one nonzero page margin. If either
		/// is missing, a message is shown and the dialog does not open.
		/// </summary>
		private void btnCutMarksSettings_Click(object sender, System.EventArgs e)
		{
			if (m_albumData.PrintData.PageWidth == 0)
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10025), ApplicationTexts.Global.Text(2));
				return;
			}
			if (m_albumData.PrintData.LeftMargin == 0 && m_albumData.PrintData.RightMargin == 0 && m_albumData.PrintData.TopMargin == 0 && m_albumData.PrintData.BottomMargin == 0)
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10321), ApplicationTexts.Global.Text(2));
				return;
			}
			CrossPositionDlg dlg = new CrossPositionDlg(this, m_commonData, m_albumData);
			DialogResult dlgRes = dlg.ShowDialog();
		}

		private void btnTextSettings_Click(object sender, System.EventArgs e)
		{
			if (m_albumData.PrintData.PageWidth == 0)
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10025), ApplicationTexts.Global.Text(2));
				return;
			}
			// The shared m_coverMode flag is set to page mode here, matching the false passed to
			// MarginTextDlg. coverMarginTextBtn_Click sets both to true.
			m_coverMode = false;
			MarginTextDlg dlg = new MarginTextDlg(this, m_commonData, m_albumData, false);
			DialogResult dlgRes = dlg.ShowDialog();
		}

		private void coverMarginTextBtn_Click(object sender, System.EventArgs e)
		{
			// Cover margin text needs a nonzero cover left margin; otherwise a message is shown
			// and nothing opens.
			if (m_albumData.PrintData.CoverLeftMargin == 0)
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10321), ApplicationTexts.Global.Text(2));
				return;
			}
			m_coverMode = true;
			MarginTextDlg dlg = new MarginTextDlg(this, m_commonData, m_albumData, true);
			DialogResult dlgRes = dlg.ShowDialog();
		}


		/// <summary>
		/// Renames an existing album on disk in three stages. It moves the album folder to the new
		/// name, deletes the old-named .albm inside it, and moves the template set folder to the
		/// album name. It then renames that folder's .albmc and rewrites the set under its new
		/// name. Each failing stage shows a message, resets the cursor and returns false.
		/// </summary>
		private bool RenameAlbum()
		{
			string albumFolder = ShareCollection.UncToPathEx(m_commonData.ConfigData.AlbumFolder, true);
			string rsFolder = ShareCollection.UncToPathEx(m_commonData.ConfigData.TemplateSetFolder, true);

			// Album folder
			string origFolder = albumFolder + "\\" + m_originalAlbumData.Name;
			string destFolder = albumFolder + "\\" + m_albumData.Name;

			try
			{
				Directory.Move(origFolder, destFolder);
			}
			catch (Exception ex)
			{
				CultureSupport.ShowMessageBox(ex.Message, ApplicationTexts.Global.Text(2));
				this.Cursor = Cursors.Default;
				return false;
			}

			// .albm
			string origFile = albumFolder + "\\" + albumNameCtl.Text + "\\" + m_originalAlbumData.Name + ".albm";
			try
			{
				File.Delete(origFile);
			}
			catch (Exception ex)
			{
				CultureSupport.ShowMessageBox(ex.Message, ApplicationTexts.Global.Text(2));
				this.Cursor = Cursors.Default;
				return false;
			}

			// Template folder
			try
			{
				string origRSFolder = rsFolder + "\\" + m_albumData.TemplateSetName;
				string destRSFolder = rsFolder + "\\" + m_albumData.Name;
				Directory.Move(origRSFolder, destRSFolder);

				// .albmc
				string origRSFile = rsFolder + "\\" + m_albumData.Name + "\\" + m_albumData.TemplateSetName + ".albmc";
				string destRSFile = rsFolder + "\\" + m_albumData.Name + "\\" + m_albumData.Name + ".albmc";
				File.Move(origRSFile, destRSFile);

				// The renamed .albmc is read back, given the new name and written again, so the
				// stored set name matches its folder. The album data then points at it.
				FileTemplateSet templateSet = new FileTemplateSet();
				templateSet.ReadTemplateSet(rsFolder, m_albumData.Name);
				templateSet.TemplateSet.Name = m_albumData.Name;
				templateSet.WriteTemplateSet(rsFolder, m_albumData.Name);
				m_albumData.TemplateSetName = m_albumData.Name;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				this.Cursor = Cursors.Default;
				return false;
			}

			return true;
		}


		/// <summary>
		/// Only a new album that is copied from an existing template set needs a selection. A null
		/// or empty selection shows a message and returns false.
		/// </summary>
		private bool CheckTemplateSet()
		{
			if (m_newAlbum && this.createTemplateFromYNCtl.Checked)
			{
				string selectedTemplate = (string)selectTemplateFrom.SelectedItem;
				if (selectedTemplate == "" || selectedTemplate == null)
				{
					CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10126), ApplicationTexts.Global.Text(2));
					Cursor = Cursors.Default;
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// Gathers the album's pictures into its own folder, which is created first for a new
		/// album. A creation failure is reported, focuses the name box and returns false. Every
		/// preview or cover picture given by a rooted path is copied there, and its entry is cut
		/// down to the bare file name. Any file in the folder that is not an .albm file and is not
		/// named by a picture entry is then deleted.
		/// </summary>
		private bool CopyAlbumPreviewPictures()
		{
			string path = Path.Combine(m_commonData.ConfigData.AlbumFolder, this.albumNameCtl.Text);
			if (m_newAlbum)
			{
				try
				{
					Directory.CreateDirectory(path);
				}
				catch (Exception ex)
				{
					GeneralUtils.OnException(ex);

					this.albumNameCtl.Focus();
					return false;
				}
			}

			ArrayList photoFolderFiles = new ArrayList();
			foreach(PreviewPictureData ppData in m_albumData.PreviewPictures)
			{
				if (Path.IsPathRooted(ppData.PictureFileName))
				{
					string target = Path.Combine(path, Path.GetFileName(ppData.PictureFileName));
					FileUtils.CopyFileIfNeeds(ppData.PictureFileName, target);
					ppData.PictureFileName = Path.GetFileName(ppData.PictureFileName);
				}
				photoFolderFiles.Add(ppData.PictureFileName.ToLower());
			}

			foreach(AlbumCoverData coverData in m_albumData.AlbumCovers)
			{
				if (Path.IsPathRooted(coverData.PictureFileName))
				{
					string target = Path.Combine(path, Path.GetFileName(coverData.PictureFileName));
					// The copy is skipped when the source already is the target, compared
					// case-insensitively. Setting Archive as the only attribute clears ReadOnly,
					// so the overwrite and later deletion can proceed. If the copy fails, the
					// cover entry keeps its full path.
					if (string.Compare(coverData.PictureFileName, target, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
					{
						try
						{
							if (File.Exists(target))
								File.SetAttributes(target, FileAttributes.Archive);
							File.Copy(coverData.PictureFileName, target, true);
							File.SetAttributes(target, FileAttributes.Archive);
						}
						catch (Exception)
						{
							continue;
						}
					}
					coverData.PictureFileName = Path.GetFileName(coverData.PictureFileName);
				}
				photoFolderFiles.Add(coverData.PictureFileName.ToLower());
			}

			// Names are compared in lower case. For example, a folder holding a.jpg, b.jpg and
			// x.albm, with only a.jpg referenced, loses b.jpg. A failed delete is reported and the
			// loop goes on.
			string [] dirFiles = Directory.GetFiles(path);
			for (int i = 0; i < dirFiles.Length; i++)
			{
				string file = Path.GetFileName(dirFiles[i]).ToLower();
				if (string.Compare(Path.GetExtension(file), ".albm", true, System.Globalization.CultureInfo.InvariantCulture) != 0 && ! photoFolderFiles.Contains(file))
				{
					try
					{
						File.SetAttributes(dirFiles[i], FileAttributes.Archive);
						File.Delete(dirFiles[i]);
					}
					catch(Exception ex)
					{
						GeneralUtils.OnException(ex);
					}
				}
			}
			return true;
		}


		/// <summary>
		/// Each failing step resets the cursor and leaves the dialog open. Setting DialogResult to
		/// OK only at the end closes the modal dialog once every step has succeeded.
		/// </summary>
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			// Data check
			if (! CheckData())
			{
				Cursor = Cursors.Default;
				return; 
			}

			SaveData();

			// Renaming happens only for an existing album whose name changed other than by letter
			// case. Changing "Wedding" to "wedding" does not rename anything.
			if (! m_newAlbum && string.Compare(m_originalAlbumData.Name, m_albumData.Name, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
			{
				if (! RenameAlbum())
				{
					Cursor = Cursors.Default;
					return;
				}
			}

			// Copy files to hier album folder
			if (! CopyAlbumPreviewPictures())
			{
				Cursor = Cursors.Default;
				return;
			}

			// Update template set
			if (m_newAlbum)
			{
				if (! NewTemplateSet())
				{
					Cursor = Cursors.Default;
					return;
				}
			}
			else
			{
				if (! UpdateTemplate()) // update .albmc, templates (opt)
				{
					Cursor = Cursors.Default;
					return; 
				}
			}

			// Save Data
			if (! SaveAlbm())
			{
				Cursor = Cursors.Default;
				return;
			}

			AddMissingOutputsets();

			Cursor = Cursors.Default;
			DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// Reloads the album's template set, drops pages that no longer apply, adds the missing
		/// ones and stores the binding method before saving. If the page size changed by more than
		/// 0.01 in either direction, the set is rescaled and saved again.
		/// </summary>
		private bool UpdateTemplate()
		{
			// Read template set
			FileTemplateSet fileTemplateSet = new FileTemplateSet();
			fileTemplateSet.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, m_albumData.TemplateSetName);
			m_templatesetData = fileTemplateSet.TemplateSet;

			if (! RemoveNonRelevantTSPages()) return false;
			if (! AddMissingTSPages(false)) return false;

			// Binding method change
			m_templatesetData.BindingMethod = m_albumData.BindingMethod;

			SaveAlbmc();

			// Size change
			if (Math.Abs(m_originalAlbumData.Width - m_albumData.Width) > 0.01 || Math.Abs(m_originalAlbumData.Height - m_albumData.Height) > 0.01)
			{
				// Changes under 3 in both directions turn on centering, and larger ones turn on
				// stretching, because ResizeTemplate reads these controls. For example, 30 to 31
				// is centered, while 30 to 35 is stretched.
				if (Math.Abs(m_originalAlbumData.Width - m_albumData.Width) < 3 && Math.Abs(m_originalAlbumData.Height - m_albumData.Height) < 3)
					placePictureInTheMiddleYNCtl.Checked = true;
				else
					strechYNCtl.Checked = true;

				ResizeTemplate(false);
				SaveAlbmc();
			}

			return true;
		}


		/// <summary>
		/// Builds the template set for a new album at the album's size. Binding is by single page
		/// when either single-page option is checked, and the default otherwise. A blank set gets
		/// its missing pages added and is saved. A copied set duplicates the chosen folder, reloads
		/// it, prunes and fills it, saves it and rescales its pages. If neither option is checked,
		/// the set stays in memory only and true is returned.
		/// </summary>
		private bool NewTemplateSet()
		{
			m_templatesetData = new TelbeLia.Objects.TemplateSetData();
			m_templatesetData.SizeX = m_albumData.Width;
			m_templatesetData.SizeY = m_albumData.Height;
			m_templatesetData.Name = m_albumData.Name;
			if (this.singlePageWithBack.Checked || this.singlePageWithoutBack.Checked)
				m_templatesetData.BindingMethod = TelbeLia.Objects.BindingMethodTypes.BindingMethodBySinglePage;
			else
				m_templatesetData.BindingMethod = TelbeLia.Objects.BindingMethodTypes.Default;

			if (newTemplateYNCtl.Checked)
			{
				m_albumData.TemplateSetName = m_albumData.Name;
				if (! this.AddMissingTSPages(true))
					return false;
				if (! SaveAlbmc())
					return false;
			}
			else if (createTemplateFromYNCtl.Checked)
			{
				// Duplicate f:\templateset\<selected folder>
				string selectedTemplate = (string)selectTemplateFrom.SelectedItem;

				m_albumData.TemplateSetName = m_albumData.Name;

				DuplicateTSFolderTree(selectedTemplate);

				// Read duplicated template set
				FileTemplateSet fileTemplateSet = new FileTemplateSet();
				// This reads the source set. Renaming it in memory makes SaveAlbmc, which writes
				// under the set's own Name, save it into the new folder.
				fileTemplateSet.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, selectedTemplate);

				m_templatesetData = fileTemplateSet.TemplateSet;
				m_templatesetData.Name = m_albumData.Name;
				fileTemplateSet.TemplateSet.BindingMethod = m_albumData.BindingMethod;
				if (! RemoveNonRelevantTSPages()) return false;
				if (! AddMissingTSPages(false)) return false;

				// Save  f:\templateset\<new folder>\<new folder>.albmc
				if (! SaveAlbmc())
					return false;

				// The pages are mirrored when the first physical album type using the source set
				// differs from this album in right-to-left order.
				bool reverse = false;
				if (createTemplateFromYNCtl.Checked)
				{
					for(int i = 0; i < m_commonData.PhysAlbums.Count; i++)
					{
						TemplateFileAlbumType al = (TemplateFileAlbumType)m_commonData.PhysAlbums[i];
						if (string.Compare(al.AlbumTypeData.TemplateSetName, selectedTemplate, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
						{
							reverse = al.AlbumTypeData.RightToLeft != m_albumData.RightToLeft;
							break;
						}
					}
				}
				ResizeTemplate(reverse);
			}
			return true;
		}


		/// <summary>
		/// Rescales every page template of the current set to the album or printed cover size and
		/// saves it. It also renders each page's sample image, then writes the set with the album
		/// size. The scale is the target size divided by the template size: a template 20 wide on
		/// an album 30 wide gives an xFactor of 1.5.
		/// </summary>
		private void ResizeTemplate(bool reverse)
		{
			double xFactor = 0;
			double yFactor = 0;
			double actualSizeX = 0;
			double actualSizeY = 0;

			TelbeLia.Objects.TemplateSetData templedSetData = (TelbeLia.Objects.TemplateSetData)m_templatesetData;
			for(int pageInd = 0; pageInd < templedSetData.Pages.Count; pageInd++)
			{
				TelbeLia.Objects.TemplateSetData.Page page = (TelbeLia.Objects.TemplateSetData.Page)m_templatesetData.Pages[pageInd];

				TemplateFileSingle template = new TemplateFileSingle();
				template.ReadTemplate(m_commonData.ConfigData.TemplateSetFolder + "\\" + m_albumData.TemplateSetName + "\\" + page.Name + "\\" + page.Name + ".pck");

				if (page.PageType == AlbumPageType.HardCover)
				{
					// A hard cover uses the printed cover size. It falls back to the album size
					// when the printed cover width is zero.
					if (m_albumData.PrintedCoverSizeX == 0)
					{
						actualSizeX = m_albumData.Width;
						actualSizeY = m_albumData.Height;
					}
					else
					{
						actualSizeX = m_albumData.PrintedCoverSizeX;
						actualSizeY = m_albumData.PrintedCoverSizeY;
					}
				}
				else
				{
					actualSizeX = m_albumData.Width;
					actualSizeY = m_albumData.Height;
				}

				
				xFactor = actualSizeX / template.SizeX;
				yFactor = actualSizeY / template.SizeY;

				page.SizeX = template.SizeX = actualSizeX;
				page.SizeY = template.SizeY = actualSizeY;

				for(int i = 0; i < template.Elements.Count; i++)
				{
					TmplFileElement el = (TmplFileElement)template.Elements[i];
					// The plain position and size fields are zeroed, and only the Real values are
					// adjusted from here on.
					el.Width = 0;
					el.Height = 0;
					el.Top = 0;
					el.Left = 0;

					if (el.Type == TmplFileElement.ElTypes.Bitmap &&
						string.Compare(((BmpInstance)el).Path, "NonPrintableArea.jpg", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						// The NonPrintableArea.jpg bitmap always covers half the page at full
						// height. Only its side is chosen, from where it sat before.
						el.WidthReal = actualSizeX / 2;
						el.HeightReal = actualSizeY;
						el.TopReal = 0;
						if (reverse)	// right to left
						{
							// For example, on a page 40 wide, a block at left 0 moves to 20 and
							// any other block moves to 0.
							if (Math.Abs(el.LeftReal) <= .01)	// previous was open on right side
								el.LeftReal = actualSizeX / 2;
							else
								el.LeftReal = 0;
						}
						else
						{
							if (Math.Abs(el.LeftReal) <= .01)	// previous was open on left side
								el.LeftReal = 0;
							else
								el.LeftReal = actualSizeX / 2;
						}
					}
					else
					{
						if (this.strechYNCtl.Checked)
						{
							el.WidthReal *= xFactor;
							el.HeightReal *= yFactor;
							el.TopReal *= yFactor;
							el.LeftReal *= xFactor;
						}
						// Width scales by xFactor and height by the same ratio, so the element
						// keeps its shape, while position still follows both factors.
						if (this.keepProportionsSameYNCtl.Checked)
						{
							double oldWidth = el.WidthReal;
							el.WidthReal *= xFactor;
							double newXFactor = el.WidthReal / oldWidth;
							el.HeightReal *= newXFactor;
							el.TopReal *= yFactor;
							el.LeftReal *= xFactor;
						}

						if (this.placePictureInTheMiddleYNCtl.Checked)
						{
							// The set's SizeX and SizeY still hold the old size here, because they
							// are updated after the loop. An album 31 wide on a set 30 wide shifts
							// each element right by 0.5.
							double deltaX = (actualSizeX - m_templatesetData.SizeX) / 2;
							double deltaY = (actualSizeY - m_templatesetData.SizeY) / 2;
							el.LeftReal = el.LeftReal + deltaX;
							el.TopReal = el.TopReal + deltaY;
						}

						// Mirroring flips the element across the page. An element at left 5 and 10
						// wide on a page 30 wide ends at left 15.
						if (reverse)	// right to left
							el.LeftReal = actualSizeX - el.LeftReal - el.WidthReal;
					}
				}
				string pageFolder = m_commonData.ConfigData.TemplateSetFolder + "\\" + m_albumData.TemplateSetName + "\\" + page.Name;
				template.SaveTemplate(pageFolder + "\\" + page.Name + ".pck", m_commonData.ConfigData.ClipartFolder);

				CreateSampleImage(page.Name, pageFolder);
			}

			templedSetData.SizeX = m_albumData.Width;
			templedSetData.SizeY = m_albumData.Height;
			FileTemplateSet fileTemplateSet = new FileTemplateSet();
			fileTemplateSet.TemplateSet = m_templatesetData;

			string tsSetFolder = m_commonData.ConfigData.TemplateSetFolder + "\\";
			fileTemplateSet.WriteTemplateSet(tsSetFolder, m_albumData.TemplateSetName);
		}


		/// <summary>
		/// Copies the chosen set folder to the new name and writes the set there under its new
		/// name. It then deletes the copied .albmc that still carries the old name. A failed delete
		/// shows a message and returns false.
		/// </summary>
		private bool DuplicateTSFolderTree(string selectedTemplate)
		{
			string sourceFolder = m_commonData.ConfigData.TemplateSetFolder + "\\" + selectedTemplate;
			string destFolder = m_commonData.ConfigData.TemplateSetFolder + "\\" + m_albumData.TemplateSetName;

			FileSupport.CopyDirectory(sourceFolder, destFolder, true, true, null);

			FileTemplateSet fileTemplateSet = new FileTemplateSet();
			fileTemplateSet.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, selectedTemplate);
			fileTemplateSet.TemplateSet.Name = m_albumData.TemplateSetName;
			fileTemplateSet.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, m_albumData.TemplateSetName);

			try
			{
				File.Delete(destFolder + "\\" + selectedTemplate + ".albmc");
			}
			catch (Exception ex)
			{
				CultureSupport.ShowMessageBox(ex.Message, ApplicationTexts.Global.Text(2));
				return false;
			}

			return true;
		}


		/// <summary>
		/// Writes m_templatesetData into the folder named after its own Name. A failed write shows
		/// a message and returns false.
		/// </summary>
		private bool SaveAlbmc()
		{
			FileTemplateSet fileTemplateSet = new FileTemplateSet();
			fileTemplateSet.TemplateSet = m_templatesetData;

			bool rc = fileTemplateSet.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, m_templatesetData.Name);
			if (! rc)
			{
				MessageBox.Show(ApplicationTexts.Global.Text(943), ApplicationTexts.Global.Text(2));
				return false;
			}
			return true;
		}


		/// <summary>
		/// Renders a page's preview by giving the native template builder all configured folders
		/// and the language. It builds AlbumSample.jpg through the page's .pck and releases the
		/// builder handle. The render result is expected as AlbumSample_.jpg, which is copied to
		/// SampleImage.jpg and then deleted.
		/// </summary>
		private void CreateSampleImage(string name, string pageFolder)
		{
			long pTemplateData = TemplateBulder.DllInitTemplate(
				m_commonData.ConfigData.FrameFolder,
				m_commonData.ConfigData.PackageFolder, 
				m_commonData.ConfigData.SpecialFolder,
				m_commonData.ConfigData.CompositeBaseFolder, 
				m_commonData.ConfigData.EffectFolder, 
				m_commonData.ConfigData.MaskFolder, 
				m_commonData.ConfigData.ClipartFolder, 
				m_commonData.ConfigData.BackgroundFolder, 
				m_commonData.ConfigData.LangFolder,
				m_commonData.ConfigData.Lang,
				ApplicationTexts.Global.Text(963));

			string examplePath = Path.Combine(m_commonData.ResourcesFolder, "AlbumSample.jpg");
			TemplateBulder.DllCreateAlbumPage(pTemplateData, examplePath, pageFolder, pageFolder + "\\"+ name + ".pck", 96, 200, false);
			TemplateBulder.DllReleaseTemplate(pTemplateData);

			try
			{
				// Resetting the attributes clears ReadOnly so that the old sample can be
				// overwritten.
				if(File.Exists(pageFolder + "\\SampleImage.jpg"))
					File.SetAttributes(pageFolder + "\\SampleImage.jpg", FileAttributes.Archive);// in order to make it deleteable
				File.Copy(pageFolder + "\\AlbumSample_.jpg", pageFolder + "\\SampleImage.jpg", true);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// The temporary render is deleted even when the copy failed. This delete is outside
			// the try block.
			File.Delete(pageFolder + "\\AlbumSample_.jpg");
		}


		/// <summary>
		/// Drops pages that do not fit the current album settings, deleting each page's folder
		/// before removing it from the list. The list is walked from the end so RemoveAt does not
		/// shift pages not yet visited. A folder that cannot be deleted aborts with false, and that
		/// page stays listed.
		/// </summary>
		private bool RemoveNonRelevantTSPages()
		{
			FileTemplateSet tempFileTemplateSet = new FileTemplateSet();
			tempFileTemplateSet.TemplateSet = m_templatesetData;

			for (int i = tempFileTemplateSet.TemplateSet.Pages.Count -1 ; i >= 0 ; i--) // remove unnecessary pages from template set
			{
				TelbeLia.Objects.TemplateSetData.Page pg = (TelbeLia.Objects.TemplateSetData.Page)tempFileTemplateSet.TemplateSet.Pages[i];
				// Spreads are always kept. Every other page type not handled below is removed.
				if (pg.PageType == AlbumPageType.Spread)
					continue;

				bool remove = false;
				if (pg.PageType == AlbumPageType.HardCover)
				{
					if (! m_albumData.EditableCover)
					{
						remove = true;
					}
					else
					{
						// An editable hard cover is kept only while its size is within 0.01 of the
						// printed cover size.
						remove = Math.Abs(pg.SizeX - m_albumData.PrintedCoverSizeX) > 0.01 || Math.Abs(pg.SizeY - m_albumData.PrintedCoverSizeY) > 0.01;
					}
				}
				else if (pg.PageType == AlbumPageType.Inside1 || pg.PageType == AlbumPageType.Inside2)
				{
					if (m_albumData.BindingMethod == BindingMethodTypes.BindingMethodBySinglePage)
					{
						remove = true;	// ReBinding was cancelled, no need for outer pages
					}
					else
					{
						if (! m_albumData.EditableInsideCover)
							remove = true;
					}
				}
				else if (pg.PageType == AlbumPageType.BackSide || pg.PageType == AlbumPageType.FrontSide)
				{
					if (m_albumData.BindingMethod == BindingMethodTypes.Default)
					{
						remove = true;	// ReBinding was cancelled, no need for back & front
					}
					else
					{
						if (! m_albumData.EditableInsideCover)
							remove = true;

					}
				}
				else if (pg.PageType == AlbumPageType.SplineAlignment)
				{
					// Spline alignment pages are kept only for a scrapbook bound by single page.
					if (! (m_albumData.BindingMethod == BindingMethodTypes.BindingMethodBySinglePage && m_albumData.AlbumProductType == AlbumProductTypes.Scrapbook))
						remove = true;
				}
				else
				{
					remove = true;
				}

				if (remove)
				{
					string path = m_commonData.ConfigData.TemplateSetFolder + "\\" + m_albumData.TemplateSetName + "\\" + pg.Name;
					if (! FileSupport.DeleteDirectory(path))
					{
						MessageBox.Show(FileSupport.LastError + ": " + path, ApplicationTexts.Global.Text(2));
						return false;
					}

					tempFileTemplateSet.TemplateSet.Pages.RemoveAt(i);
				}
			}

			return true;
		}


		/// <summary>
		/// Makes sure the set folder exists, then adds a page for each type that
		/// GeneralUtils.BuildAlbumStructure lists for the album. It stops at the first page that
		/// fails.
		/// </summary>
		private bool AddMissingTSPages(bool addMiddlePage)
		{
			string tsPath = m_commonData.ConfigData.TemplateSetFolder + "\\" + m_albumData.TemplateSetName;
			try
			{
				if (! Directory.Exists(tsPath))
					Directory.CreateDirectory(tsPath);
			}
			catch (Exception ex)
			{
				this.albumNameCtl.Focus();
				MessageBox.Show(ex.Message);
				return false;
			}
			ArrayList pageTypes = AlbumMaker.Utils.GeneralUtils.BuildAlbumStructure(m_albumData);

			foreach (AlbumPageType pageType in pageTypes)
			{
				if (! AddTSPage(pageType))
					return false;
			}

			return true;
		}


		/// <summary>
		/// Adds one page of the given type unless the set already has one, in which case it returns
		/// true with no change. A hard cover goes first, and cover-related pages go right after the
		/// hard cover, or first when there is none. All others go at the end. With pages
		/// [HardCover, Spread], FrontSide is inserted at 1 and another type at 2.
		/// </summary>
		private bool AddTSPage(AlbumPageType pageType)
		{
			// Determine location to insert page
			int insertPos = 0;
			TemplateSetData.Page pg = null;

			for (int i = 0; i < m_templatesetData.Pages.Count; i++)
			{
				pg = (TemplateSetData.Page)m_templatesetData.Pages[i];

				// Check if page is already in
				if (pg.PageType == pageType)
					return true;

				// Find the right position for the page
				if (pageType == AlbumPageType.HardCover)
				{
					insertPos = 0;
				}
				else if (pageType == AlbumPageType.SplineAlignment || 
						 pageType == AlbumPageType.FrontSide ||
						 pageType == AlbumPageType.BackSide ||
						 pageType == AlbumPageType.Inside1 ||
						 pageType == AlbumPageType.Inside2)
				{
					if (pg.PageType == AlbumPageType.HardCover)
						insertPos = i + 1;
				}
				else
				{
					insertPos = i + 1;
				}
			}

			pg = new TemplateSetData.Page();

			pg.PageType = pageType;
			pg.Name = AlbumMaker.Utils.GeneralUtils.PageFolderName(pageType) + "_" + 1;
			// A cover page needs a printed cover size. If either side is zero, no page is added
			// and true is still returned.
			if (pageType == AlbumPageType.HardCover || pageType == AlbumPageType.SoftCover)
			{
				if (m_albumData.PrintedCoverSizeX == 0 || m_albumData.PrintedCoverSizeY == 0)
					return true;
				pg.SizeX = m_albumData.PrintedCoverSizeX;
				pg.SizeY = m_albumData.PrintedCoverSizeY;
			}
			else
			{
				pg.SizeX = m_albumData.Width;
				pg.SizeY = m_albumData.Height;
			}

			string pgFolderName = AlbumMaker.Utils.GeneralUtils.PageFolderName(pageType) + "_1";
			string fldr = m_commonData.ConfigData.TemplateSetFolder + "\\" + m_albumData.TemplateSetName + "\\" + pgFolderName;
			try
			{
				Directory.CreateDirectory(fldr);
			}
			catch(Exception ex)
			{
				CultureSupport.ShowMessageBox(ex.Message, ApplicationTexts.Global.Text(2));
				return false;
			}

			// The page is inserted only after its folder exists. Then its .pck and sample image
			// are created in that folder.
			m_templatesetData.Pages.Insert(insertPos, pg);
			CreatePck(pg, fldr);
			CreateSampleImage(pg.Name, fldr);
			return true;
		}

		/// <summary>
		/// Puts the text in a temporary RichTextBox, centers it and applies the font to all of it,
		/// then returns the resulting RTF markup.
		/// </summary>
		private string GetRtf(string flatText, Font font)
		{
			// make real font (with . chars) out of non font element
			RichTextBox rtb = new RichTextBox();
			rtb.Text = flatText;
			rtb.SelectAll();
			rtb.SelectionAlignment = HorizontalAlignment.Center;
			rtb.SelectionFont = font;
			return rtb.Rtf;
		}

	}
}
