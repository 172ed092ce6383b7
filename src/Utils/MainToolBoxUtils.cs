using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

using TelbeLia;
using TelbeLia.Controls;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

using AlbumMaker.Dialogs;

//////////////////////////////////////////////////////////////////////////

namespace AlbumMaker.Utils
{
	#region CMainToolBoxUtils

	/// <summary>
	/// MainToolBoxUtils provides business functions for the main tool box
	/// </summary>
	public class MainToolBoxUtils 
	{
		#region Variables

		protected CommonData			m_commonData;

		public AlbumPageType			m_pageType				= AlbumPageType.MiddlePage;

		ArrayList m_numOfPicsInPage						= new ArrayList();
		ArrayList m_displayedTemplates					= new ArrayList();
		ArrayList m_displayedFrames						= new ArrayList();
		ArrayList m_displayedMasks						= new ArrayList();
		Dictionary<string, List<string>> m_effects		= new Dictionary<string, List<string>>();
	Hashtable m_backgrounds						= new Hashtable();
		Dictionary<string, List<string>> m_cliparts		= new Dictionary<string, List<string>>();
	public int	  m_picsPerPage						= -1;

		double m_whiteBorderWidth						= 0.5;
		Color m_whiteBorderColor						= Color.White;

		bool m_initializeBGsCtrl						= true;
		string m_prevItem								= String.Empty;

		int m_listViewBG_LabelLineCount					= 0;
		int m_listViewBG_FlagSize						= 0;
		int m_listViewBG_LabelImageSpace				= 0;

		#endregion

		#region Ctor

		/// <summary>
		/// Constructor
		/// </summary>
		public MainToolBoxUtils(CommonData commonData)
		{
			m_commonData = commonData;
		}

		#endregion

		#region Tools

		/// <summary>
		/// Rest all tools data
		/// </summary>
		public void ClearTools()
		{
			m_commonData.MainForm.listViewFrames.Clear();
			m_commonData.MainForm.listViewMasks.Clear();
			m_commonData.MainForm.listViewEffects.Clear();

			m_commonData.MainForm.listViewBG.Clear();
			m_commonData.MainForm.listViewClipart.Clear();

			m_commonData.MainForm.listViewBG.Clear();
		}

		/// <summary>
		/// initializes all tools data
		/// </summary>
		public bool InitTools()
		{
			this.InitFrames();
			this.InitMasks();
			this.InitEffects();
			this.InitCliparts();
			this.InitBGs();

			return true;
		}

		#endregion

		#region Templates
		
		/// <summary>
		/// Initialize the templates applicable to the template set
		/// used for an album
		/// </summary>
		public bool InitTemplatesForAlbum()
		{
			this.InitTemplates(false);

			this.BuildTemplatesPageNumberCombo();

			return true;
		}

		/// <summary>
		/// Fills the template list box
		/// </summary>
		public bool InitTemplates(bool showProg)
		{	
			this.m_displayedTemplates.Clear();

			ProgressManager progress = null;
			if (showProg)
			{
				progress = new ProgressManager();
				progress.InitProgressDisplay(m_commonData.MainForm,
					0, m_commonData.AlbumData.TemplateSetData.Pages.Count, 1,
					ApplicationTexts.Global.Text(10242), !ApplicationTexts.Global.RightToLeft);
			}

			//	update m_displayedTemplates
			if (m_pageType == AlbumPageType.ExternalCover)
			{
				GeneralUtils.FindMatchingSpreadCovers(	m_commonData.AlbumData.TemplateSetData,
					m_commonData.ConfigData.TemplateSetFolder,
					m_picsPerPage,
					m_displayedTemplates,
					false,
					this.m_commonData.AlbumData.AlbumTypeData);
			}
			else
			{
				GeneralUtils.FindMatchingTemplates(	m_commonData.AlbumData.TemplateSetData, 
					m_commonData.ConfigData.TemplateSetFolder,
					m_picsPerPage, m_pageType,
					m_displayedTemplates,
					false,
					true);

				// An internal cover with no matching layout falls back to standard pages and
				// rebuilds from scratch; the recursion stops because the retry runs with the page
				// type already changed.
				if (m_displayedTemplates.Count == 0 && m_pageType == AlbumPageType.InternalCover)
				{
					m_pageType = AlbumPageType.MiddlePage;
					return this.InitTemplates(showProg);
				}
			}

			//	update listViewTemplates
			m_commonData.MainForm.listViewTemplates.Clear();
			m_commonData.MainForm.lstViewExternalCovers.Clear();

			if (m_displayedTemplates.Count != 0)
			{
				if (showProg)
				{
					progress.UpdateProgress();
				}

				string sampleFile;
				for(int i = 0; i < m_displayedTemplates.Count; i++)
				{
					string directory = (string) m_displayedTemplates[i];
					
					sampleFile = directory+"\\"+GeneralUtils.SAMPLE_FILE_NAME;

					if (!File.Exists(sampleFile))
					{
						sampleFile = Application.StartupPath+"\\TemplateDefaultSample.jpg";
					}

					m_commonData.MainForm.listViewTemplates.AddImage(sampleFile, "");
				}
			}

			//	update externalCover thumbnail list
			if (m_pageType == AlbumPageType.ExternalCover)
			{
				AlbumCoverData ac;
				
				for(int i=0; i<m_commonData.AlbumData.AlbumTypeData.AlbumCovers.Count; i++)
				{
					ac = (AlbumCoverData) m_commonData.AlbumData.AlbumTypeData.AlbumCovers[i];

					m_commonData.MainForm.lstViewExternalCovers.AddImage(Path.Combine(
						Path.Combine(m_commonData.ConfigData.AlbumFolder, 
						m_commonData.AlbumData.AlbumTypeData.Name),
						ac.PictureFileName),
						ac.Material + ", " + ac.Color);
				}
			}

			// refresh the templates panel to reflect irrelevant item in case of forced changes
			if (m_pageType != AlbumPageType.Any)
				m_commonData.MainForm.OnShowPageLayoutPanel(m_pageType);

			if (showProg)
			{
				progress.CleanProgressDisplay();
			}

			return true;
		}

		/// <summary>
		/// Changes the page type
		/// </summary>
		/// <param name="pageType">new page type</param>
		/// <param name="numPics">new num pics in page. (-1 if not relevant)</param>
		/// <param name="force">true - forces refreshes the templates list box</param>
		public void ChangePageType(AlbumPageType pageType, int numPics, bool force)
		{
			if (this.m_pageType == pageType && !force)
			{
				//	just verify that the numPics is right

				// verify that the combobox is synched with the current num pics
				if (this.m_picsPerPage != numPics ||
					m_commonData.MainForm.cmbPicNumber.SelectedIndex == -1)
				{
					// m_numOfPicsInPage is index-aligned with the combo items; its entry 0 is the
					// "show all" row, so a numPics of -1 never matches and falls through to index
					// 0.
					for(int i=0; i<m_numOfPicsInPage.Count; i++)
					{
						if ((int) m_numOfPicsInPage[i] == numPics)
						{
							m_commonData.MainForm.cmbPicNumber.SelectedIndex = i;
							break;
						}
					}
				}

				// if still no selection, show all templates
				if (m_commonData.MainForm.cmbPicNumber.SelectedIndex == -1)
				{
					m_commonData.MainForm.cmbPicNumber.SelectedIndex = 0;
				}

				return;
			}

			this.m_pageType = pageType;
			// Reset to -1 (show all) so the template list for the new page type is not filtered by
			// the old picture count.
			this.m_picsPerPage = -1;

			this.InitTemplates(false);

			this.BuildTemplatesPageNumberCombo();
			
			// Second pass runs with force false and the new page type, so it only syncs the
			// picture count combo to numPics; without it the combo would be left with no
			// selection.
			this.ChangePageType(this.m_pageType, numPics, false);
		}

		/// <summary>
		/// Changes the number of pictures per template to the selected one
		/// </summary>
		public void ChangePictureNumber()
		{
			int idx = m_commonData.MainForm.cmbPicNumber.SelectedIndex;
			
			int picNum = -1;
			// Index 0 is the "show all" row, whose stored count is 0, so it is mapped to -1 here
			// rather than read from the list.
			if (idx == 0)
			{
				picNum = -1;
			}
			else
			{
				try
				{
					picNum = (int) m_numOfPicsInPage[idx];
				}
				catch
				{
					picNum = -1; //	show all
				}
			}

			// Skipping equal counts avoids a full template reload from disk on every combo commit.
			if (picNum == this.m_picsPerPage)
			{
				// No need to change
				return;
			}

			this.m_picsPerPage = picNum;

			this.InitTemplates(false);
		}

		/// <summary>
		/// Builds the template number combo box
		/// </summary>
		public void BuildTemplatesPageNumberCombo()
		{
			m_commonData.MainForm.cmbPicNumber.Items.Clear();
			this.m_numOfPicsInPage.Clear();

			string item = ApplicationTexts.Global.Text(12000); //show all
			
			m_commonData.MainForm.cmbPicNumber.Items.Add(item);
			// Stored count 0 keeps this list aligned with the combo, where row 0 is "show all";
			// ChangePictureNumber never reads it.
			this.m_numOfPicsInPage.Add(0);

			//look for all picture numbers
			for(int num = 0; num < 100; num++)
			{
				ArrayList templateArray = new ArrayList();
				
				if (m_pageType == AlbumPageType.ExternalCover)
				{
					GeneralUtils.FindMatchingSpreadCovers(	m_commonData.AlbumData.TemplateSetData,
						m_commonData.ConfigData.TemplateSetFolder,
						num,
						templateArray,
						true,
						m_commonData.AlbumData.AlbumTypeData);
				}
				else
				{
					GeneralUtils.FindMatchingTemplates(m_commonData.AlbumData.TemplateSetData,
						m_commonData.ConfigData.TemplateSetFolder,
						num, m_pageType,
						templateArray,
						true);
				}

				//if results aren't empty then add this size
				if (templateArray.Count != 0)
				{
					item = ApplicationTexts.Global.Text(12001) + " "+num.ToString() + " " +//"Pictures "
						ApplicationTexts.Global.Text(12002); //PerPage

					m_commonData.MainForm.cmbPicNumber.Items.Add(item);
					this.m_numOfPicsInPage.Add(num);
				}

			}

			// The "show all" row is always added above, so after it this count is never zero.
			if (m_commonData.MainForm.cmbPicNumber.Items.Count == 0)
			{
				m_commonData.MainForm.listViewTemplates.Clear();
				m_commonData.MainForm.listViewTemplates.Refresh();
			}
		}

		/// <summary>
		/// Changes page template to selected one from the templates list box
		/// </summary>
		/// <returns></returns>
		public bool ChangePageTemplate()
		{
			if (m_commonData.AlbumOrderData == null)
			{
				return false;
			}

			int idx = m_commonData.MainForm.listViewTemplates.GetSelectedItemIndex();
			// No selection counts as success; only a missing album order makes this return false.
			if (idx < 0)
			{
				return true;
			}

			// The list view index maps directly into m_displayedTemplates because both were filled
			// in the same order by InitTemplates.
			string directory = (string) this.m_displayedTemplates[idx];
			// A template directory "X\Name" holds its package as "X\Name\Name" plus the package
			// extension.
			directory = Path.Combine(directory, Path.GetFileNameWithoutExtension(directory) + CommonData.PCK_EXT);

			m_commonData.MainForm.ActionsManager.ChangePageTemplate(directory);

			return true;
		}

		/// <summary>
		/// Sets the selected external cover
		/// </summary>
		/// <returns></returns>
		public bool SetExternalCover()
		{
			bool ret = false;

			if ((ret = (m_commonData.AlbumOrderData != null)) == false)
			{
				return ret;
			}

			// Valid only external covers
			if ((ret = (this.m_pageType == AlbumPageType.ExternalCover)) == false)
			{
				return ret;
			}

			int idx = m_commonData.MainForm.lstViewExternalCovers.GetSelectedItemIndex();
			if ((ret = (idx != -1)) == false)
			{
				return ret;
			}

			// set the external cover in the alb file
			m_commonData.MainForm.ActionsManager.SetExternalCover((AlbumCoverData) m_commonData.AlbumData.
				AlbumTypeData.AlbumCovers[idx],
				m_commonData.MainForm.listViewAlbumPages.GetSelectedItemIndex());

			return ret;
		}

		/// <summary>
		/// prepares the images in the templates list for refresh.
		/// The refresh will occur in the ChangePageType funcion because the new item will not
		/// have the newly edited template
		/// </summary>
		public void UpdateTemplates(ArrayList updatedTemplates, ArrayList deletedTemplates)
		{
			string tempFileName;
			string tempSetName;
			string fileName;

			for(int i=0; i<updatedTemplates.Count; i++)
			{
				tempSetName = (string) updatedTemplates[i];
				tempFileName = Path.GetFileNameWithoutExtension(tempSetName);
				fileName = Path.Combine(m_commonData.ConfigData.TemplateSetFolder, m_commonData.AlbumData.TemplateSetData.Name);
				// The sample path is built as template set folder, template name, sample file, so
				// RefreshTemplate and RemoveTemplate can recover the template name as the parent
				// folder of the file.
				fileName = fileName+"\\"+tempFileName+"\\"+GeneralUtils.SAMPLE_FILE_NAME;

				RefreshTemplate(fileName);
			}

			for(int i=0; i<deletedTemplates.Count; i++)
			{
				tempSetName = (string) deletedTemplates[i];
				tempFileName = Path.GetFileNameWithoutExtension(tempSetName);
				fileName = Path.Combine(m_commonData.ConfigData.TemplateSetFolder, m_commonData.AlbumData.TemplateSetData.Name);
				fileName = fileName+"\\"+tempFileName+"\\"+GeneralUtils.SAMPLE_FILE_NAME;

				RemoveTemplate(fileName);
			}
		}

		/// <summary>
		/// Removes the template of a specific sample file name from the templates list
		/// </summary>
		/// <param name="fileName"></param>
		public void RemoveTemplate(string fileName)
		{
			for(int i=0; i<this.m_displayedTemplates.Count; i++)
			{
				string str = Path.GetFileNameWithoutExtension((string) m_displayedTemplates[i]);
				// Matching is by folder name only: the sample file's parent directory name is
				// compared with the last segment of each displayed template path, and only the
				// first match is acted on.
				string str2 = Path.GetFileNameWithoutExtension(Path.GetDirectoryName(fileName));
				if(str == str2)
				{
					RemoveTemplate(i);
					break;
				}
			}
		}

		/// <summary>
		/// Refreshes the template at specific index
		/// </summary>
		/// <param name="index"></param>
		public void RefreshTemplate(int index)
		{
			m_commonData.MainForm.listViewTemplates.ReloadImage(index);
			m_commonData.MainForm.listViewTemplates.Refresh();
		}

		/// <summary>
		/// Remove the template at specific index
		/// </summary>
		/// <param name="index"></param>
		public void RemoveTemplate(int index)
		{
			m_commonData.MainForm.listViewTemplates.RemoveImage(index);
			this.m_displayedTemplates.RemoveAt(index);
			m_commonData.MainForm.listViewTemplates.Refresh();
		}
	  

		/// <summary>
		/// Refreshes the template at specific file name
		/// </summary>
		/// <param name="fileName"></param>
		public void RefreshTemplate(string fileName)
		{
			for(int i=0; i<this.m_displayedTemplates.Count; i++)
			{
				string str = Path.GetFileNameWithoutExtension((string) m_displayedTemplates[i]);
				string str2 = Path.GetFileNameWithoutExtension(Path.GetDirectoryName(fileName));
				if(str == str2)
				{
					this.RefreshTemplate(i);
					break;
				}
			}
		}
		/// <summary>
		/// Refreshes the templates from disk
		/// </summary>
		public void RefreshTemplates()
		{
			this.ChangePageType(m_pageType, -1, true);
		}

		#endregion

		#region Frames

		/// <summary>
		/// Collects Frames From Disk
		/// </summary>
		public void CollectFramesFromDisk()
		{
			this.m_displayedFrames.Clear();

			var folder = Directory.GetDirectories(m_commonData.ConfigData.FrameFolder);
			// Folders are sorted invariantly so the frame order is stable across machines; the
			// border frame is then moved to the front.
			Array.Sort(folder, new System.Collections.Comparer(CultureInfo.InvariantCulture));
			for (int i = 0; i < folder.Length; i++)
			{
				string s = folder[i];
				if (string.Compare(Path.GetFileNameWithoutExtension(s), FrameData.BORDER_FRAME_NAME, true,
					CultureInfo.InvariantCulture) == 0)
				{
					// The border frame goes to index 0 here, which becomes list view index 1 after
					// the "no frame" item; ChangeFrame relies on that position.
					this.m_displayedFrames.Insert(0, Path.GetFileNameWithoutExtension(s));
				}
				else
					this.m_displayedFrames.Add(Path.GetFileNameWithoutExtension(s));
			}
		}

		/// <summary>
		/// Initializes The sample frames
		/// </summary>
		public bool InitFrames()
		{
			this.CollectFramesFromDisk();

			m_commonData.MainForm.listViewFrames.Clear();

			string frameRootLocation = m_commonData.ConfigData.FrameFolder;

			// add an empty item
			m_commonData.MainForm.listViewFrames.AddImage(Path.Combine(m_commonData.ResourcesFolder, "NoFrame.jpg"), 
									ApplicationTexts.Global.Text(10904));

			string frameName;
			string sampleFile;
			for(int i=0; i<this.m_displayedFrames.Count; i++)
			{
				frameName = (string) this.m_displayedFrames[i];
				sampleFile = frameRootLocation+"\\"+frameName+"\\SampleImage.jpg";
				if (string.Compare(frameName, FrameData.BORDER_FRAME_NAME, true, CultureInfo.InvariantCulture) == 0)
				{
					frameName = ApplicationTexts.Global.Text(484);
				}
				m_commonData.MainForm.listViewFrames.AddImage(sampleFile, frameName);
			}

			return true;
		}

		/// <summary>
		/// Changes The frame to the currently selected one. If none selected - removes the frame
		/// </summary>
		public bool ChangeFrame()
		{
			//Verify that image selected and not background
			if (m_commonData.MainForm.IsImageSelected() == false)
			{
				return true;
			}

			bool ok = true;
			
			string frameName = string.Empty;
			double borderWidth = 0;
			Color borderColor = Color.White;

			int idx = m_commonData.MainForm.listViewFrames.GetSelectedItemIndex();

			// Index 0 ("no frame") or no selection (-1) leaves frameName empty, which removes the
			// frame.
			if (idx < 1)	// No frame.
			{
				// the empty frame name removes the frame
			}
			else
			{
				// Index 1 is assumed to be the white border because CollectFramesFromDisk puts it
				// first; if that folder is missing, index 1 is an ordinary frame yet still opens
				// the border dialog.
				if (idx == 1) // white border
				{
					WhiteBorderDlg dlg = new WhiteBorderDlg(m_commonData);

					dlg.BorderWidth = m_whiteBorderWidth;
					dlg.BorderColor = m_whiteBorderColor;
					
					// Cancelling the dialog sets ok to false, so no frame is applied and the
					// remembered width and colour are kept.
					if ((ok = (dlg.ShowDialog() == DialogResult.OK)) == true)
					{
						frameName = FrameData.BORDER_FRAME_NAME;
						// The chosen width and colour are kept in fields so the next dialog opens
						// with them.
						borderWidth = m_whiteBorderWidth = dlg.BorderWidth;
						borderColor = m_whiteBorderColor = dlg.BorderColor;
					}
				}
				else
				{
					// The label is the folder name, which doubles as the frame name; the border
					// frame is the exception because its label is a localized text.
					frameName = m_commonData.MainForm.listViewFrames.GetLabelAt(idx);
				}
			}

			if (ok == true)
			{
				m_commonData.MainForm.ActionsManager.ApplyFrame(frameName, borderColor, borderWidth, true);
			}

			return true;
		}

		/// <summary>
		/// Verify that frame is selected
		/// </summary>
		/// <returns></returns>
		public bool HasFrame()
		{
			// Greater than 0 because index 0 is the "no frame" item.
			return m_commonData.MainForm.listViewFrames.GetSelectedItemIndex() > 0;
		}

		#endregion

		#region backgrounds sets of Theme, Category and Subcategory

		/// <summary>
		/// Builds the backgrounds combo box and selects the initial theme
		/// </summary>
		/// <param name="baseFolder"></param>
		/// <returns></returns>
		int InitBGsCtrl(string baseFolder)
		{
			// The backgrounds are built and the combo events hooked only once per InitBGs call;
			// InitBGs sets the flag again, so each call adds another pair of handlers.
			if (this.m_initializeBGsCtrl)
			{
				this.m_initializeBGsCtrl = false;

				this.m_backgrounds = BackgroundUtils.BuildBackgroundsHashtable(this.m_commonData.ConfigData.BackgroundFolder);
				BackgroundUtils.BuildBackgroundsComboBox(this.m_backgrounds, this.m_commonData.MainForm.cmbBackgrounds);

				// The original label metrics are saved here because solid colour views zero them
				// and theme views must restore them.
				this.m_listViewBG_LabelLineCount							= this.m_commonData.MainForm.listViewBG.LabelLineCount;
				this.m_listViewBG_FlagSize									= this.m_commonData.MainForm.listViewBG.FlagSize;
				this.m_listViewBG_LabelImageSpace							= this.m_commonData.MainForm.listViewBG.LabelImageSpace;

				this.m_commonData.MainForm.cmbBackgrounds.DropDown			+= new EventHandler(cmbBackgrounds_DropDown);
				this.m_commonData.MainForm.cmbBackgrounds.SelectionChangeCommitted	+= new EventHandler(cmbBGTheme_SelectionChangeCommitted);

				// Set current selection as the pop ups the first time
				if (this.m_commonData.MainForm.cmbBackgrounds.Items.Count > 0)
				{
					int idx = -1;

					// Initial theme preference: the general theme, else solid colours, else the
					// first item.
					if ((idx = this.m_commonData.MainForm.cmbBackgrounds.Items.IndexOf(BackgroundUtils.GENERAL)) < 0)
					{
						if ((idx = this.m_commonData.MainForm.cmbBackgrounds.Items.IndexOf(BackgroundUtils.SOLID_COLOR)) < 0)
						{
							idx = 0;
						}
					}

					this.m_commonData.MainForm.cmbBackgrounds.SelectedIndex = idx;
					// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
					// the list view is filled by calling the handler directly.
					OnCmbBackgroundsSelectionChangeCommitted();
					this.m_commonData.MainForm.cmbBackgrounds.Refresh();
				}
			}

			return this.m_commonData.MainForm.cmbBackgrounds.Items.Count;
		}

		/// <summary>
		/// Get the maximum number of columns and rows of solid color items in the list view
		/// </summary>
		/// <param name="cols"></param>
		/// <param name="rows"></param>
		void GetViewBGSolidColorParams(ref int cols, ref int rows)
		{
			// Below 120 pixels wide the solid colour swatches are shown in one column; otherwise
			// in three, always with eight rows.
			if (this.m_commonData.MainForm.listViewBG.Width < 120)
			{
				// force 1 column only
				cols = 1;
				rows = 8;

				return;
			}

			cols = 3;
			rows = 8;
		}

		/// <summary>
		/// Refreshes the backgrounds list view after its size changed
		/// </summary>
		public void OnListViewBGSizeChanged()
		{
			if (this.m_backgrounds != null)
			{
				if (this.m_commonData.MainForm.cmbBackgrounds.SelectedItem is string)
				{
					string theBackgrounds = this.m_commonData.MainForm.cmbBackgrounds.SelectedItem as string;
					if (this.m_backgrounds.ContainsKey(theBackgrounds))
					{
						object oSolidColor = this.m_backgrounds[theBackgrounds];

						// Image themes are stored as path lists and solid colour themes as bitmap
						// lists; only the bitmap layout depends on the width, so only it is
						// rebuilt.
						if (oSolidColor is List<string>)
						{
							m_commonData.MainForm.OnListViewSizeChanged(this.m_commonData.MainForm.listViewBG);
						}
						else if (oSolidColor is List<Bitmap>)
						{
							List<Bitmap> solidColorsList = oSolidColor as List<Bitmap>;

							if (solidColorsList.Count > 0)
							{
								int rows = 0;
								int cols = 0;
								this.GetViewBGSolidColorParams(ref cols, ref rows);

								this.m_commonData.MainForm.listViewBG.Clear();
								this.m_commonData.MainForm.listViewBG.Rows = rows;
								this.m_commonData.MainForm.listViewBG.Cols = cols;
								this.m_commonData.MainForm.listViewBG.Init();

								for(int i = 0; i < solidColorsList.Count; i++)
								{
									// empty title text usefull for refreshing a rectangle instead of single column
									this.m_commonData.MainForm.listViewBG.AddImage(solidColorsList[i], string.Empty);
								}
							}
						}
					}
				}

				this.m_commonData.MainForm.listViewBG.Refresh();
			}
		}

		/// <summary>
		/// Remembers the current background selection before the drop down opens
		/// </summary>
		protected void OnCmbBackgroundsDropDown()
		{
			if (m_commonData.MainForm.cmbBackgrounds.SelectedItem is string)
			{
				m_prevItem = (string) m_commonData.MainForm.cmbBackgrounds.SelectedItem;
			}
			else
			{
				m_prevItem = string.Empty;
			}
		}

		/// <summary>
		/// Organize the background view according to user selection
		/// </summary>
		protected void OnCmbBackgroundsSelectionChangeCommitted()
		{
			if (this.m_backgrounds != null &&
				this.m_commonData.MainForm.cmbBackgrounds.SelectedItem is string)
			{
				string theBackgrounds = this.m_commonData.MainForm.cmbBackgrounds.SelectedItem as string;
				if (this.m_backgrounds.ContainsKey(theBackgrounds))
				{
					int rows = this.m_commonData.MainForm.listViewBG.Rows;
					int cols = this.m_commonData.MainForm.listViewBG.Cols;
					object oBG = this.m_backgrounds[theBackgrounds];
			
					// Image themes use one column with labels; solid colour swatches drop labels
					// and flags so the swatches fill the cells.
					if (oBG is List<string>)
					{
						rows = m_commonData.MainForm.GetRows(m_commonData.MainForm.listViewBG);
						cols = 1;
						this.m_commonData.MainForm.listViewBG.LabelLineCount = this.m_listViewBG_LabelLineCount;
						this.m_commonData.MainForm.listViewBG.FlagSize = this.m_listViewBG_FlagSize;
						this.m_commonData.MainForm.listViewBG.LabelImageSpace = this.m_listViewBG_LabelImageSpace; 							
					}
					else if (oBG is List<Bitmap>)
					{
						this.m_commonData.MainForm.listViewBG.LabelLineCount = 0;
						this.m_commonData.MainForm.listViewBG.FlagSize = 0;
						this.m_commonData.MainForm.listViewBG.LabelImageSpace = 0; 							

						GetViewBGSolidColorParams(ref cols, ref rows);
					}

					this.m_commonData.MainForm.listViewBG.Clear();
					this.m_commonData.MainForm.listViewBG.Rows = rows;
					this.m_commonData.MainForm.listViewBG.Cols = cols;
					this.m_commonData.MainForm.listViewBG.Init();
					
					if (oBG is List<string>)
					{
						List<string> theList = oBG as List<string>;

						for(int i = 0; i < theList.Count; i++)
						{
							this.m_commonData.MainForm.listViewBG.AddImage(theList[i],
								Path.GetFileName(theList[i]));
						}
					}
					else if (oBG is List<Bitmap>)
					{
						List<Bitmap> theList = oBG as List<Bitmap>;

						for(int i = 0; i < theList.Count; i++)
						{
							// empty title text usefull for refreshing a rectangle instead of single column
							this.m_commonData.MainForm.listViewBG.AddImage(theList[i], string.Empty);
						}
					}
					
					this.m_commonData.MainForm.listViewBG.Refresh();

					return;
				}

				// Accept the items as is!!
				if (m_prevItem != string.Empty)
				{
					m_commonData.MainForm.cmbBackgrounds.SelectedItem = m_prevItem;
				}

				if (m_commonData.MainForm.ActionsManager.VerifyPageBackgrond(m_commonData.Page1))
				{
					bool ok = false;
					double[] lrSplitOut = null;
					int SplitPortion = 0;

					TemplateFileSingle res = m_commonData.PageTemplate(m_commonData.Page1);

					if (res != null)
					{
						if (GeneralUtils.AllowLeftRightLayout(this.m_commonData.AlbumData.AlbumTypeData, 
							GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1)))
						{
							// On layouts that allow left and right parts the user first picks
							// which split gets the colour; otherwise the whole page is one
							// portion.
							ok = m_commonData.MainForm.MouseUtils.SelectMultipleBgLayout(res, ref lrSplitOut, ref SplitPortion);
						}
						else
						{
							ok = true;
							lrSplitOut = new double[] {1.0};
							// A single 1.0 portion means the background covers the whole page.
							SplitPortion = 0;
						}

						if(ok)
						{
							Color selectedColor = Color.White;
							if(GeneralUtils.SelectColor(ref selectedColor))
							{
								m_commonData.MainForm.MouseUtils.SetAsPageBackgrond(res, m_commonData.Page1, lrSplitOut, SplitPortion, 
									selectedColor);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Drop down operation
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void cmbBackgrounds_DropDown(object sender, EventArgs e)
		{
			OnCmbBackgroundsDropDown();
		}

		/// <summary>
		/// Change background theme selection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void cmbBGTheme_SelectionChangeCommitted(object sender, EventArgs e)
		{
			OnCmbBackgroundsSelectionChangeCommitted();
		}

		/// <summary>
		/// Initializes The backgrounds
		/// </summary>
		public bool InitBGs()
		{
			this.m_initializeBGsCtrl = true; //	recreate the collections

			return InitBGsCtrl(m_commonData.ConfigData.BackgroundFolder) > 0;
		}

		/// <summary>
		/// Changes background color according to solid background selection
		/// </summary>
		/// <param name="backgroundColor"></param>
		/// <returns> </returns>
		protected bool SetBackgroundColor(Color backgroundColor)
		{
			bool ret;

			if ((ret = (this.m_commonData.PageTemplate1 != null)) == true)
			{
				ret = this.m_commonData.MainForm.MouseUtils.SetAsPageBackgrond(this.m_commonData.PageTemplate1,
					this.m_commonData.Page1, 
					TemplateFile.GetFlatScheme(1), 0,
					backgroundColor);
			}

			return ret;
		}

		/// <summary>
		/// Changes background to currently selected one
		/// </summary>
		public bool ChangeBG()
		{
			// Backup Page Data
			m_commonData.PageData1.AddUndo();

			bool ret = false;

			if (( ret = m_commonData.MainForm.ActionsManager.VerifyPageBackgrond(m_commonData.MainForm.CommonData.Page1) ) == true)
			{
				int idx = -1;

				if ((ret = ((idx = m_commonData.MainForm.listViewBG.GetSelectedItemIndex()) >= 0)) == true)
				{
					string bg; // background image path
					
					// Image backgrounds carry a file path; solid colour swatches have none, so an
					// empty path means the colour is read from the swatch bitmap instead.
					if ((ret = ((bg = m_commonData.MainForm.listViewBG.GetImagePath(idx)) != String.Empty)) == true)
					{
						m_commonData.MainForm.MouseUtils.SetAsPageBackgrond(m_commonData.PageTemplate1,
							m_commonData.Page1,
							TemplateFile.GetFlatScheme(1), 0,
							bg);
					}
					else
					{
						Color bgSolidColor; // background solid color

						// Color.Empty from the swatch means no colour could be read, and the call
						// returns false.
						if ((ret = ((bgSolidColor = BackgroundUtils.GetSolidColor(
							m_commonData.MainForm.listViewBG.GetImage(idx))) != Color.Empty)) == true)
						{
							m_commonData.MainForm.MouseUtils.SetAsPageBackgrond(m_commonData.PageTemplate1,
								m_commonData.Page1,
								TemplateFile.GetFlatScheme(1), 0,
								bgSolidColor);
						}
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Verify that a background is selected
		/// </summary>
		/// <returns></returns>
		public bool HasBackground()
		{
			// Unlike frames and masks, backgrounds have no "none" item, so index 0 counts as
			// selected.
			return this.m_commonData.MainForm.listViewBG.GetSelectedItemIndex() >= 0;
		}

		/// <summary>
		/// Set backgrounds theme
		/// </summary>
		/// <param name="theme"></param>
		public void SetBackgroundTheme(string theme)
		{
			if (!string.IsNullOrEmpty(theme))
			{
				// Theme names compare case-insensitively; nothing happens when the theme is
				// already shown or is not in the combo.
				if (this.m_commonData.MainForm.cmbBackgrounds.SelectedItem == null ||
					!(this.m_commonData.MainForm.cmbBackgrounds.SelectedItem is string) ||
					string.Compare((string)this.m_commonData.MainForm.cmbBackgrounds.SelectedItem, theme, true, CultureInfo.InvariantCulture) != 0)
				{
					foreach(var o in this.m_commonData.MainForm.cmbBackgrounds.Items)
					{
						if (o is string &&
							string.Compare((string)o, theme, true, CultureInfo.InvariantCulture) == 0)
						{
							m_commonData.MainForm.cmbBackgrounds.SelectedItem = o;
							// Assigning SelectedItem in code raises no commit event, so the view
							// is refreshed here.
							OnCmbBackgroundsSelectionChangeCommitted();
							break;
						}
					}
				}
			}
		}
		#endregion 

		#region Cliparts

		/// <summary>
		/// Builds the cliparts combo box and selects the initial theme
		/// </summary>
		/// <param name="baseFolder"></param>
		/// <returns></returns>
		int InitClipartsCtrl(string baseFolder)
		{
			m_commonData.MainForm.cmbClipartTheme.Items.Clear();

			ClipartUtils.BuildClipartComboBox(m_cliparts=ClipartUtils.BuildClipartHashtable(baseFolder),
				m_commonData.MainForm.cmbClipartTheme);

			// The handler is added on every InitTools call, so repeated calls run the refresh more
			// than once per selection.
			m_commonData.MainForm.cmbClipartTheme.SelectionChangeCommitted += cmbClipartTheme_SelectionChangeCommitted;

			// Set current selection as the pop ups the first time
			if (m_commonData.MainForm.cmbClipartTheme.Items.Count > 0)
			{
				int idx = -1;

				if ((idx = m_commonData.MainForm.cmbClipartTheme.Items.IndexOf(ClipartUtils.GENERAL)) < 0)
				{
					idx = 0;
				}

				m_commonData.MainForm.cmbClipartTheme.SelectedIndex = idx;
				// Setting SelectedIndex in code raises no SelectionChangeCommitted, so the clipart
				// list is filled directly.
				OnCmbClipartSelectionChangeCommitted();
				m_commonData.MainForm.cmbClipartTheme.Refresh();
			}

			return m_commonData.MainForm.cmbClipartTheme.Items.Count;
		}

		void OnCmbClipartSelectionChangeCommitted()
		{
			if (m_cliparts != null)
			{
				if (m_commonData.MainForm.cmbClipartTheme.SelectedItem is string)
				{
					string theTheme = (string) m_commonData.MainForm.cmbClipartTheme.SelectedItem;

					if (m_cliparts.ContainsKey(theTheme))
					{
						object oTheClipart = m_cliparts[theTheme];
				
						if (oTheClipart is List<string>)
						{
							m_commonData.MainForm.listViewClipart.Clear();
				
							List<string> theCliparts = oTheClipart as List<string>;
							for(int i = 0; i < theCliparts.Count; i++)
							{
								m_commonData.MainForm.listViewClipart.AddImage(theCliparts[i], Path.GetFileName(theCliparts[i]));
							}
							
							m_commonData.MainForm.listViewClipart.Refresh();
						}
					}
				}
			}
		}

		public bool ContainsClipart(string clipart)
		{
			if (m_cliparts == null)
			{
				return false;
			}

			if (string.IsNullOrEmpty(clipart))
			{
				return false;
			}

			// Only the file name is compared, so clipart with the same name in another folder
			// counts as contained.
			return ClipartUtils.ContainsClipart(m_cliparts, Path.GetFileName(clipart));
		}

		void cmbClipartTheme_SelectionChangeCommitted(object sender, EventArgs e)
		{
			OnCmbClipartSelectionChangeCommitted();
		}

		/// <summary>
		/// Initializes The cliparts
		/// </summary>
		public bool InitCliparts()
		{
			return InitClipartsCtrl(m_commonData.ConfigData.ClipartFolder) > 0;
		}

		/// <summary>
		/// Returns the image path of the selected clipart
		/// </summary>
		/// <returns></returns>
		public string GetSelectedClipart()
		{
			int idx = -1;

			string ret = string.Empty;
			if ((idx = m_commonData.MainForm.listViewClipart.GetSelectedItemIndex()) >= 0)
			{
				ret = m_commonData.MainForm.listViewClipart.GetImagePath(idx);
			}

			return ret;
		}
		#endregion 

		#region Masks

		/// <summary>
		/// Collects Masks From Disk
		/// </summary>
		public void CollectMasksFromDisk()
		{
			this.m_displayedMasks.Clear();

			string[] files = Directory.GetFiles(m_commonData.ConfigData.MaskFolder);
			
			for(int i=0;i <files.Length;i++)
			{
				// Only PNG files, by case-insensitive extension, are offered as masks.
				if (string.Compare(Path.GetExtension(files[i]), ".png", true, CultureInfo.InvariantCulture) == 0)
					this.m_displayedMasks.Add(files[i]);
			}
		}

		/// <summary>
		/// Initializes The available masks for images
		/// </summary>
		public bool InitMasks()
		{
			this.CollectMasksFromDisk();

			this.m_commonData.MainForm.listViewMasks.Clear();

			// add an empty item
			m_commonData.MainForm.listViewMasks.AddImage(Path.Combine(m_commonData.ResourcesFolder, "NoMask.jpg"), 
				ApplicationTexts.Global.Text(10905)); //No Mask

			for(int i=0; i<this.m_displayedMasks.Count; i++)
			{
				m_commonData.MainForm.listViewMasks.AddImage((string) this.m_displayedMasks[i],
					Path.GetFileName((string) this.m_displayedMasks[i]));
			}

			return true;
		}

		/// <summary>
		///  Changes a mask for the selected image
		/// </summary>
		/// <returns></returns>
		public bool ChangeMask()
		{
			string fileName = string.Empty;

			int idx = m_commonData.MainForm.listViewMasks.GetSelectedItemIndex();

			// Index 0 is the "no mask" item; it and no selection pass an empty name, which removes
			// the mask.
			if (idx > 0) // not the empty item
			{
				// The label is the file name with extension, as added in InitMasks.
				fileName = m_commonData.MainForm.listViewMasks.GetLabelAt(idx);
			}

			m_commonData.MainForm.ActionsManager.ApplyMask(fileName, true);

			return true;
		}

		/// <summary>
		/// Verify that mask is selected
		/// </summary>
		/// <returns></returns>
		public bool HasMask()
		{
			return this.m_commonData.MainForm.listViewMasks.GetSelectedItemIndex() > 0;
		}

		#endregion 

		#region Effects

		/// <summary>
		/// Builds the effects combo box and selects the initial theme
		/// </summary>
		/// <param name="baseFolder"></param>
		/// <returns></returns>
		int InitEffectsCtrl(string baseFolder)
		{
			this.m_commonData.MainForm.listViewEffects.Clear();

			bool containsRegsColor;
			// Red-eye is offered to lab users, and to others only when the local configuration
			// allows it.
			if ((containsRegsColor = m_commonData.IsLabUser) == false)
			{
				containsRegsColor = this.m_commonData.LocalConfig.AllowRedEyeCorrection;
			}

			EffectUtils.ResourcesFodler = this.m_commonData.ResourcesFolder;
			EffectUtils.BuildEffectComboBox(m_effects=EffectUtils.BuildEffectHashtable(baseFolder, containsRegsColor),
				m_commonData.MainForm.cmbEffects);

			m_commonData.MainForm.cmbEffects.SelectionChangeCommitted += cmbEffect_SelectionChangeCommitted;

			// Set current selection as the pop ups the first time
			if (m_commonData.MainForm.cmbEffects.Items.Count > 0)
			{
				int idx = -1;

				if ((idx = m_commonData.MainForm.cmbEffects.Items.IndexOf(EffectUtils.GENERAL)) < 0)
				{
					idx = 0;
				}

				m_commonData.MainForm.cmbEffects.SelectedIndex = idx;
				OnCmbEffectSelectionChangeCommitted();
				m_commonData.MainForm.cmbEffects.Refresh();
			}

			return m_commonData.MainForm.cmbEffects.Items.Count;
		}

		/// <summary>
		/// Fills the effects list view according to the selected theme
		/// </summary>
		void OnCmbEffectSelectionChangeCommitted()
		{
			if (m_effects != null)
			{
				if (m_commonData.MainForm.cmbEffects.SelectedItem is string)
				{
					string theTheme = (string) m_commonData.MainForm.cmbEffects.SelectedItem;

					if (m_effects.ContainsKey(theTheme))
					{
						object oTheEffects = m_effects[theTheme];
				
						if (oTheEffects is List<string>)
						{
							m_commonData.MainForm.listViewEffects.Clear();
				
							List<string> theEffects = oTheEffects as List<string>;

							if (string.Compare(theTheme, EffectUtils.SPECIAL, 
								true, CultureInfo.InvariantCulture) == 0)
							{
								for(int i=0; i<theEffects.Count; i++)
								{
									// Special effects are names, not files, so their thumbnails
									// come from the resources folder through the name-to-image
									// table; a name missing from that table throws.
									m_commonData.MainForm.listViewEffects.AddImage(Path.Combine(m_commonData.ResourcesFolder, EffectUtils.SpecialEffectsImages[(theEffects)[i]]),
										(theEffects)[i]);
								}
							}
							else
							{
								// first add the "general" item (NoEffect.jpg)
								int i = 0;
								// Entry 0 of each non-special theme is treated as the "no effect"
								// item: its label is the name and its picture is the fixed
								// resource image.
								m_commonData.MainForm.listViewEffects.AddImage(Path.Combine(m_commonData.ResourcesFolder, "NoEffect.jpg"), theEffects[i]);
								++i;
								for(; i<theEffects.Count; i++)
								{
									m_commonData.MainForm.listViewEffects.AddImage(theEffects[i],
										Path.GetFileNameWithoutExtension(theEffects[i]));
								}
							}

							m_commonData.MainForm.listViewEffects.Refresh();
						}
					}
				}
			}
		}

		/// <summary>
		/// Change effect theme selection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void cmbEffect_SelectionChangeCommitted(object sender, EventArgs e)
		{
			OnCmbEffectSelectionChangeCommitted();
		}

		/// <summary>
		/// Initializes The available effects for images
		/// </summary>
		public bool InitEffects()
		{
			return InitEffectsCtrl(m_commonData.ConfigData.EffectFolder) > 0;
		}

		/// <summary>
		/// Adds an effect to selected images
		/// </summary>
		public void AddEffect()
		{
			AddEffect(m_commonData.MainForm.GetSelectedEffect());
		}

		public void AddEffect(string effect)
		{
			// The "no effect" name applies an empty effect, which removes it; opacity and red-eye
			// open their own actions and need a selected element.
			if (string.Compare(effect, EffectUtils.GENERAL_WITHOUT_EFFECT, true, CultureInfo.InvariantCulture) == 0)
			{
				m_commonData.MainForm.ActionsManager.ApplyEffect(string.Empty, true);
			} else if (string.Compare(effect, EffectUtils.SPECIAL_OPACITY, true, CultureInfo.InvariantCulture) == 0)
			{
				if (m_commonData.MainForm.MouseUtils.SelectedElements.Count > 0)
					m_commonData.MainForm.ShowElementOpacityDialog();
			} else if (string.Compare(effect, EffectUtils.SPECIAL_RED_EYE, true, CultureInfo.InvariantCulture) == 0)
			{
				if (m_commonData.MainForm.MouseUtils.SelectedElements.Count > 0)
					m_commonData.MainForm.FixRedEye();
			} else
			{
				// Other effects are applied by file name without extension.
				m_commonData.MainForm.ActionsManager.ApplyEffect(Path.GetFileNameWithoutExtension(effect), true);
			}
		}

		/// <summary>
		/// Tests if the selected effect, except for SPECIAL_OPACITY and GENERAL_WITHOUT_EFFECT,
		/// contains some color effect.
		/// </summary>
		/// <returns></returns>
		public bool HasColorEffect()
		{
			bool hasEffect = false;
			string effectName = string.Empty;

			string effect = this.m_commonData.MainForm.GetSelectedEffect();
			effectName = effect;

			// Red-eye counts as a colour effect here; only no selection, "no effect" and opacity
			// do not.
			if ((hasEffect = (effect != string.Empty)) == true)
			{
				hasEffect = string.Compare(effectName, EffectUtils.GENERAL_WITHOUT_EFFECT, 
					true, CultureInfo.InvariantCulture) != 0 &&
							string.Compare(effectName, EffectUtils.SPECIAL_OPACITY, 
							true, CultureInfo.InvariantCulture) != 0;
			}

			return hasEffect;
		}
		#endregion

		#region Sort comparers

		internal class SortNameComparer : System.Collections.IComparer
		{
			// Compares the names of two file system entries
			int System.Collections.IComparer.Compare(Object x, Object y)
			{
				// Ordinal-culture comparison of Name; any argument that is not a file system entry
				// throws.
				if (x is System.IO.FileSystemInfo && y is System.IO.FileSystemInfo)
					return String.Compare((x as FileSystemInfo).Name, (y as FileSystemInfo).Name);
				throw new ArgumentException("value must be of type System.IO.FileSystemInfo.", "value");
			}
		}
		#endregion 
	}
	#endregion
} //namespace
