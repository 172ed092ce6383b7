/*
 * Lays out and paints parts of the main window, forwards toolbar clicks to menu handlers, manages
 * zoom and keyboard nudging of selected page elements, and runs software, price and configuration
 * updates. Almost everything reads or writes the shared m_commonData, which holds the open album
 * or template set, the zoom value, the current page template and the local configuration. Layout
 * code runs from SizeChanged, LocationChanged and Paint events, so each pass recomputes positions
 * from current client sizes rather than keeping them. Zoom changes all go through SetZoom, which
 * stores the value and redraws the page only when it actually changes.
 */
namespace AlbumMaker
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Drawing.Text;
	using TelbeLia.Utilities;
	using static TelbeLia.Utilities.ApplicationTexts;
	using TelbeLia.Controls;
	using TelbeLia.Objects;
	using TelbeLia.Files;
	using AlbumMaker.Utils;
	using AlbumMaker.Controls;
    using System.Runtime.CompilerServices;

    public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Chooses one of three layouts for the page-layout toolbox. Printed covers that have both
        /// templates and album covers get radio buttons above two overlapping lists. Printed covers
        /// that have only one kind get that single list filling the panel. Every other page type
        /// shows the template list. The picture-count combo is always placed under the template
        /// list at the end.
        /// </summary>
        public void OnShowPageLayoutPanel(AlbumPageType pageType)
		{
			if ( pageType == AlbumPageType.CoverPrinted )
			{
				if ( listViewTemplates.Count != 0  && m_commonData.AlbumData.AlbumTypeData.AlbumCovers.Count != 0)
				{
					pnlRadioButtons.Visible = true;
					pnlRadioButtons.Location = new Point(this.xPixelSpace, this.yPixelSpace);
					// Stretches the radio panel to the parent width minus a margin on each side
					// and keeps its designed height.
					pnlRadioButtons.Size = new Size(pnlRadioButtons.Parent.ClientSize.Width - 2*this.xPixelSpace, pnlRadioButtons.Height);
					
					listViewTemplates.Location = lstViewExternalCovers.Location = new Point(xPixelSpace, pnlRadioButtons.Bottom + yPixelSpace);
					// The template list leaves room below for the picture-count combo and three
					// vertical gaps. The external-cover list, sized next, needs only two gaps
					// because the combo is hidden whenever it is shown.
					listViewTemplates.Size = new Size(listViewTemplates.Parent.ClientSize.Width - 2*xPixelSpace, listViewTemplates.Parent.ClientSize.Height - pnlRadioButtons.Bottom - this.cmbPicNumber.Height - 3*this.yPixelSpace);
					
					listViewTemplates.Location = lstViewExternalCovers.Location = new Point(xPixelSpace, pnlRadioButtons.Bottom + yPixelSpace);
					lstViewExternalCovers.Size = new Size(listViewTemplates.Parent.ClientSize.Width - 2*this.xPixelSpace, listViewTemplates.Parent.ClientSize.Height - pnlRadioButtons.Bottom - 2*this.yPixelSpace);
					
					(GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) ? radExternalCovers : radEditableCovers).Checked = true;
					
					// Shows the external-cover list only for external-cover albums and shows the
					// template list and combo exactly when it is hidden, so only one list is
					// visible.
					this.listViewTemplates.Visible = this.cmbPicNumber.Visible = !(this.lstViewExternalCovers.Visible = GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData));
				}
				else
				{
					pnlRadioButtons.Visible = false;
					// With no album covers, templates win if any exist; otherwise the
					// external-cover list takes the whole panel without the combo.
					if ( this.listViewTemplates.Count != 0 )
					{
						this.listViewTemplates.Visible = this.cmbPicNumber.Visible = true;
						this.lstViewExternalCovers.Visible = false;

						listViewTemplates.Location = new Point(xPixelSpace, yPixelSpace);
						listViewTemplates.Size = new Size(listViewTemplates.Parent.ClientSize.Width - 2*xPixelSpace, listViewTemplates.Parent.ClientSize.Height - this.cmbPicNumber.Height - 3*this.yPixelSpace);
					}
					else
					{
						this.listViewTemplates.Visible = this.cmbPicNumber.Visible = false;
						this.lstViewExternalCovers.Visible = true;
						
						this.lstViewExternalCovers.Location = new Point(this.xPixelSpace, this.yPixelSpace);
						this.lstViewExternalCovers.Size = new Size(this.lstViewExternalCovers.Parent.ClientSize.Width - 2*this.xPixelSpace, this.lstViewExternalCovers.Parent.ClientSize.Height - 2*this.yPixelSpace);
					}
				}
			}
			else
			{
				this.pnlRadioButtons.Visible = false;
				this.listViewTemplates.Visible = this.cmbPicNumber.Visible = true;
				this.lstViewExternalCovers.Visible = false;

				listViewTemplates.Location = new Point(xPixelSpace, yPixelSpace);
				listViewTemplates.Size = new Size(listViewTemplates.Parent.ClientSize.Width - 2*xPixelSpace, listViewTemplates.Parent.ClientSize.Height - this.cmbPicNumber.Height - 3*this.yPixelSpace);
			}
			// The combo follows the template list's bottom even when both are hidden, so it is
			// always placed relative to the last computed list bounds.
			this.cmbPicNumber.Location = new Point(xPixelSpace, this.listViewTemplates.Bottom + this.yPixelSpace);
			this.cmbPicNumber.Size = new Size(this.cmbPicNumber.Parent.ClientRectangle.Width - 2*this.xPixelSpace, this.cmbPicNumber.Height);
			// Invalidates the parent and its children so the rearranged controls repaint together.
			this.pnlRadioButtons.Parent.Invalidate(true);
		}
		public void HidePageLayoutPanel()
		{
			// Hides only the direct children of the toolbox. Their own children keep their
			// visibility flags.
			foreach( Control control in this.toolboxPageLayouts.Controls )
			{
				control.Visible = false;
			}
		}
		private void listView_SizeChanged(object sender, EventArgs e)
		{
			// Passes the sender on so one handler can serve every list view wired to it.
			OnListViewSizeChanged(sender);
		}

		#region		AlbumPageView

		/// <summary>
		/// Rebuilds the page strip only when the computed row count, column count or direction
		/// differs from the current ones. Plain resizes that keep the same grid cost nothing.
		/// </summary>
		private void listViewAlbumPages_SizeChanged(object sender, System.EventArgs e)
		{
			int rows, cols;
			System.Windows.Forms.RightToLeft rightToLef;
			CaluclateAbumPagesListView(out rows, out cols, out rightToLef);
			if ( (listViewAlbumPages.RightToLeft != rightToLef) ||
				 (listViewAlbumPages.Rows != rows) ||
				 (listViewAlbumPages.Cols != cols) )
			{
				listViewAlbumPages.RightToLeft = rightToLef;
				listViewAlbumPages.Rows = rows;
				listViewAlbumPages.Cols = cols;
				listViewAlbumPages.VScrolling = false;
				// Init clears the strip, so every page image is reloaded below. Missing images are
				// created on demand and cached in pageData.m_image for later resizes.
				listViewAlbumPages.Init();
				if (m_commonData.PagesData != null && m_commonData.PagesData.Count > 0)
				{
					ProgressManager progMan = new ProgressManager();
					progMan.InitProgressDisplay(this, 0, m_commonData.PagesData.Count, 1, Global.Text( (m_commonData.DisplayType == DisplayTypes.Album) ? 10256 : 10257 ), !Global.RightToLeft); // pages
					for (int i = 0; i < m_commonData.PagesData.Count; i++)
					{
						progMan.UpdateProgress();
						PageData pageData = (PageData)m_commonData.PagesData[i];
						if ( pageData.m_image == null )
						{
							// If creation fails, the message is shown for that page and
							// ReloadImage receives null, so the loop goes on with the remaining
							// pages.
							if ( (pageData.m_image = this.CreateAlbumPage(i)) == null )
								CultureSupport.ShowMessageBox(Global.Text(10137), Global.Text(2)); // Unable to create album pages
						}
						listViewAlbumPages.ReloadImage(i, pageData.m_image);
					}	
					progMan.CleanProgressDisplay();
				}
			}
		}

		/// <summary>
		/// Always yields one row. The column count is how many page thumbnails of the album or
		/// template-set aspect ratio fit across the strip, given the height left for the image. It
		/// falls back to 10 columns when no data is loaded or the measured label height is 10.
		/// </summary>
		private void CaluclateAbumPagesListView(out int rows, out int cols, out System.Windows.Forms.RightToLeft rightToLef)
		{
			rows = 1;
			System.Drawing.Graphics graphics = null;
			int yStrHeight = 0;
			try
			{
				graphics = this.listViewAlbumPages.CreateGraphics();
				// Measures the label line height for the strip's font, rounded to the nearest
				// pixel; any failure leaves it at 0.
				yStrHeight = (int)(graphics.MeasureString("0", this.listViewAlbumPages.Font).Height+0.5);
			}
			catch
			{
				yStrHeight = 0;
			}
			finally
			{
				if ( graphics != null )
					graphics.Dispose();
			}
			if ( yStrHeight != 10 )
			{
				if ( this.m_commonData.DisplayType == DisplayTypes.Album )
				{	
					// Example: strip 800 by 150, YSpace 10, label 15, scrollbar 17 leaves a
					// thumbnail height of 108. An album 300 wide by 200 high gives a thumbnail
					// width of 162, and 800/162 = 4.94 plus 0.5 truncates to 5 columns.
					if ( m_commonData.AlbumData != null )
						cols = (int)(this.listViewAlbumPages.Width/(((this.listViewAlbumPages.Height - this.listViewAlbumPages.YSpace - yStrHeight - SystemInformation.HorizontalScrollBarHeight)*(double)m_commonData.AlbumData.AlbumTypeData.Width)/(double)m_commonData.AlbumData.AlbumTypeData.Height) + 0.5);
					else
						cols = 10;
				}
				else if ( this.m_commonData.DisplayType == DisplayTypes.TemplateSet )
				{
					if ( m_commonData.TemplateSetData != null )
						cols = (int)(this.listViewAlbumPages.Width/(((this.listViewAlbumPages.Height - this.listViewAlbumPages.YSpace - yStrHeight - SystemInformation.HorizontalScrollBarHeight)*(double)m_commonData.TemplateSetData.FileTemplateSet.TemplateSet.SizeX)/(double)m_commonData.TemplateSetData.FileTemplateSet.TemplateSet.SizeY) + 0.5);
					else
						cols = 10;
				}
				else
					cols = 10;
			}
			else
				cols = 10;
			// Maps the album direction onto RightToLeft.Yes (1) or RightToLeft.No (0).
			rightToLef = (System.Windows.Forms.RightToLeft)(m_commonData.IsAlbumRightToLeft() ? 1 : 0);
		}

		#endregion

		private void pnlImageCtrls_SizeChanged(object sender, System.EventArgs e)
		{
		}

		private void pnlCenter_LocationChanged(object sender, System.EventArgs e)
		{
			SetSpliters();
		}
		private void btnAddTextElement_Click(object sender, System.EventArgs e)
		{
			this.m_mouseUtils.AddTextMouseDown();
		}

		private void miLabConfiguration_Click(object sender, System.EventArgs e)
		{
			GeneralConfigDlg gDlg = new GeneralConfigDlg(m_commonData);
			gDlg.ShowDialog();
		}

		/// <summary>
		/// These toolbar buttons forward to the matching menu handlers with null sender and
		/// arguments, so those handlers must not depend on either.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			this.miFileNew_Click(null, null);
		}

		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			this.miFileOpen_Click(null, null);
		}

		private void btnOrder_Click(object sender, System.EventArgs e)
		{
			this.miOrderOrderAlbum_Click(null, null);
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			this.miHelpShowHelp_Click(null, null);			
		}

		private void btnPrice_Click(object sender, System.EventArgs e)
		{
			// Ordinary users go straight to the configured prices page, tagged with their customer
			// number. Lab users instead pick from a menu of every installed configuration.
			if(!this.m_commonData.IsLabUser)
			{
				AffiliateIdUtil.OpenURL(m_commonData.LocalConfig.PricesURL, m_commonData.CustomerData.Number);
				return;
			}
			this.ShowPricesUrlList();
		}

		private void ShowPricesUrlList()
		{
			if(m_commonData.IsLabUser)
			{
				// Builds one menu item per configuration folder whose Config.dat loads and whose
				// AlbumMaker.ini reads. Folders failing either step are skipped silently.
				ContextMenu menu = new ContextMenu();
				string[] directories = Directory.GetDirectories(this.m_commonData.ConfigData.ConfigsFolder);
				foreach(string directory in directories)
				{
					string configPath = Path.Combine(directory, "Config.dat");
					if(File.Exists(configPath))
					{
						ConfigurationConfig config = new ConfigurationConfig();
						if(config.Load(configPath))
						{
							LocalCommonData data = new LocalCommonData();
							string commonIni = Path.Combine(config.ConfigurationFolder, "AlbumMaker.ini");
							if(data.ReadFromFile(commonIni))
							{
								MenuItem item = new MenuItem();
								// The label shows the configuration's language name and its prices
								// address, or a fallback text when the address is empty.
								item.Text = string.Format("{0} (URL:({1}))", ConfigUtil.GetLangName(config, m_commonData.Lang), string.IsNullOrEmpty(data.PricesURL) ? Global.Text(106) : data.PricesURL);
								item.Tag = data;
								// The handler reads the address back from the item's Tag, so each
								// item opens its own configuration's prices page. Items with an
								// empty address do nothing when clicked.
								item.Click += new EventHandler(
									delegate(object obj, EventArgs eA)
									{
										if(obj is MenuItem)
										{
											MenuItem sendingItem = obj as MenuItem;
											if(sendingItem.Tag != null && 
												sendingItem.Tag is LocalCommonData &&
												!string.IsNullOrEmpty((sendingItem.Tag as LocalCommonData).PricesURL))
											{
												AffiliateIdUtil.OpenURL((sendingItem.Tag as LocalCommonData).PricesURL);
											}
										}
									});
								menu.MenuItems.Add(item);
								// A separator follows every item. The last one is removed below,
								// so Count > 1 means at least one real item exists.
								menu.MenuItems.Add("-");
							}
						}
					}
				}
				if(menu.MenuItems.Count > 1)
				{
					menu.MenuItems.RemoveAt(menu.MenuItems.Count - 1);
					// Opens the menu just under the price button. The point is converted from the
					// button parent's coordinates to screen coordinates and then to this form's
					// client coordinates.
					menu.Show(this, this.PointToClient(this.btnPrice.Parent.PointToScreen(new Point(btnPrice.Left, btnPrice.Top + btnPrice.Height))));
				}
			}
		}

		private void btnSite_Click(object sender, EventArgs e)
		{
			// Opens the lab's web address with the shell "open" verb only when a lab is set and
			// its address is not empty.
			if(this.m_commonData.PhotoLab != null &&
				this.m_commonData.PhotoLab.Web != String.Empty)
			{
				Win32Api.Shell.ShellExecute( 
					(IntPtr)0, "open", 
					this.m_commonData.PhotoLab.Web,
					null, null, 
					(int)Win32Api.Win32Constants.ShowWindowCommands.SW_SHOWNORMAL );
			}

		}
		
		private void btnPageDup_Click(object sender, System.EventArgs e)
		{
			this.miPagesDuplicate_Click(null, null);
		}

		private void btnElemLeftRotate_Click(object sender, System.EventArgs e)
		{
			this.miFormatRotateLeftSmall_Click(null, null);
		}

		private void btnElemRightRotate_Click(object sender, System.EventArgs e)
		{
			this.miFormatRotateRightSmall_Click(null, null);
		}

		private void listViewBG_SizeChanged(object sender, EventArgs e)
		{
			// The toolbox helper may not exist yet when the list first resizes, so the event is
			// ignored until it does.
			if ( m_toolBoxUtil != null )
				m_toolBoxUtil.OnListViewBGSizeChanged();
		}

		#region AutoTrim
		private void btnImgFit_Click(object sender, System.EventArgs e)
		{
			this.m_actionsManager.ApplyAutoTrim(AutoTrimTypes.Fit, true);
		}
		private void btnImgFill_Click(object sender, System.EventArgs e)
		{
			this.m_actionsManager.ApplyAutoTrim(AutoTrimTypes.Fill, true);
		}
		#endregion
		
		/// <summary>
		/// Places the page controls at the left, vertically centered, and the edit controls flush
		/// right without overlapping them. Example: toolbar 600 by 40, page controls 30 high ending
		/// at x 200, design size 500 by 34. The edit width is min(400, 500) = 400, x is max(200,
		/// 600 - 400) = 200, and y is (40 - 34)/2 = 3.
		/// </summary>
		private void AlbumToolbarCalculateLayout()
		{
			this.pnlPageCtrls.Location = new Point(0, Math.Max((this.pnlAlbumToolbar.ClientRectangle.Height - this.pnlPageCtrls.Height)/2, 0));
			Rectangle clientRect = this.pnlAlbumToolbar.ClientRectangle;
			int width = Math.Min(clientRect.Width - this.pnlPageCtrls.Right, this.m_pnlEditCtrlsDesignSize.Width);
			// When the edit controls' scroll range reaches the new width, a horizontal scrollbar
			// is expected, so its height is added to keep the buttons fully visible.
			int height = this.pnlEditCtrls.HorizontalScroll.Maximum >= width ?  this.m_pnlEditCtrlsDesignSize.Height + SystemInformation.HorizontalScrollBarHeight : this.m_pnlEditCtrlsDesignSize.Height;
			this.pnlEditCtrls.Size = new Size(width, height);
			int x = Math.Max(this.pnlPageCtrls.Right, this.pnlAlbumToolbar.ClientRectangle.Width - this.pnlEditCtrls.Width);
			int y = Math.Max((this.pnlAlbumToolbar.ClientRectangle.Height - this.pnlEditCtrls.Height)/2, 0);
			this.pnlEditCtrls.Location = new Point(x, y);
		}

		private void pnlAlbumToolbar_SizeChanged(object sender, System.EventArgs e)
		{
			AlbumToolbarCalculateLayout();
		}

		private void pnlPageCtrls_Paint(object sender, PaintEventArgs e)
		{
			// Uses the same scroll test as the toolbar layout: when the edit controls scroll, a
			// dark line and a light line are drawn at the right edge to mark the border between
			// the two groups.
			if ( this.pnlEditCtrls.HorizontalScroll.Maximum >= this.pnlEditCtrls.Width )
			{
				float lineWidth = 1;
				Pen pen = new Pen(ControlPaint.Dark(this.pnlAlbumToolbar.BackColor), lineWidth);
				e.Graphics.DrawLine(pen, this.pnlPageCtrls.ClientRectangle.Width - lineWidth, 0, 
					this.pnlPageCtrls.ClientRectangle.Width - lineWidth, this.pnlPageCtrls.ClientRectangle.Height);
				pen.Dispose();
				pen = new Pen(ControlPaint.Light(this.pnlAlbumToolbar.BackColor), lineWidth);
				e.Graphics.DrawLine(pen, this.pnlPageCtrls.ClientRectangle.Width - 2*lineWidth, 0, 
					this.pnlPageCtrls.ClientRectangle.Width - 2*lineWidth, this.pnlPageCtrls.ClientRectangle.Height);
				pen.Dispose();
			}
		}

		/// <summary>
		/// Returns the label of the selected effect, or an empty string when nothing is selected;
		/// index 0 counts as a real selection here.
		/// </summary>
		public string GetSelectedEffect()
		{
			string effect = string.Empty;
			int iSelectedEffectIndex = -1;
			if ( (iSelectedEffectIndex = this.listViewEffects.GetSelectedItemIndex()) >= 0 )
				effect = this.listViewEffects.GetLabelAt(iSelectedEffectIndex);
			return effect;
		}

		public string GetSelectedMask()
		{
			string maskFile = string.Empty;
			int iSelectedMaskIndex = -1;
			// Unlike effects, index 0 yields an empty string, so the first mask entry never
			// produces a path.
			if ( (iSelectedMaskIndex = this.listViewMasks.GetSelectedItemIndex()) > 0 )
				maskFile = this.listViewMasks.GetImagePath(iSelectedMaskIndex);
			return maskFile;
		}
		public string GetSelectedFrame()
		{
			string frame = string.Empty;
			int iSelectedFrameIndex = -1;
			// Index 0 or no selection gives an empty string, and index 1 maps to the border-frame
			// constant instead of a label.
			if ( (iSelectedFrameIndex = this.listViewFrames.GetSelectedItemIndex()) > 0 )
			{
                if (iSelectedFrameIndex == 1)
                {
                    return FrameData.BORDER_FRAME_NAME;
                }
				frame = this.listViewFrames.GetLabelAt(iSelectedFrameIndex);
            }
			return frame;
		}
		private void comboBox_DropDown(object sender, System.EventArgs e)
		{
			if ( sender is ComboBox )
				GeneralUtils.OnComboBoxDropDown(sender as System.Windows.Forms.ComboBox);
		}

		#region Zoom
		/// <summary>
		/// A zoom of zero or below means fit-to-window, so scrolling is enabled only for positive
		/// percentages. The page is redrawn only when the value changes.
		/// </summary>
		private void SetZoom(int zoom)
		{
			if (m_commonData.Zoom != zoom)
			{
				m_commonData.Zoom = zoom;
				this.panelDisplayedImage.AutoScroll = m_commonData.Zoom > 0;
				this.DisplayPage(m_commonData.Page1);
			}
		}
		private void Zoom(int zoomAdd)
		{
			// In fit mode the effective percentage is computed from the template size and the
			// picture box, so stepping starts from what is on screen.
			int zoom = (m_commonData.Zoom <= 0) ? m_commonData.PaintUtils.CalculateZoom(m_commonData.PageTemplate1.SizeX, m_commonData.PageTemplate1.SizeY, this.picDisplayedPage1.Width, this.picDisplayedPage1.Height) : m_commonData.Zoom;
			// Clamps the result between one step and 500. Example: step 10, current 5, zoom out
			// gives -5, which becomes 10; 495 plus 10 becomes 500.
			this.SetZoom(zoom = Math.Min(Math.Max(zoom + zoomAdd, this.m_zoomStep), 500));
		}
		private void miZoomItem_Click(object sender, System.EventArgs e)
		{
			if (sender is MenuItem)
			{
				MenuItem sendingMenuItem = sender as MenuItem;
				if (sendingMenuItem.Tag != null && sendingMenuItem.Tag is string)
				{
					try
					{
						// Menu items carry their percentage as a string Tag. A Tag that does not
						// parse is reported through OnException and leaves the zoom unchanged.
						int zoom = int.Parse(sendingMenuItem.Tag as string);
						this.SetZoom(zoom);
					}
					catch (Exception x)
					{
						GeneralUtils.OnException(x);
					}
				}
			}
		}
		private void miZoom_Popup(object sender, System.EventArgs e)
		{
			// Shows the effective percentage, computed as in Zoom, in the current-zoom menu entry
			// each time the menu opens.
			int zoom = (m_commonData.Zoom <= 0) ? m_commonData.PaintUtils.CalculateZoom(m_commonData.PageTemplate1.SizeX, m_commonData.PageTemplate1.SizeY, this.picDisplayedPage1.Width, this.picDisplayedPage1.Height) : m_commonData.Zoom;
			this.miZoomCurrent.Text = string.Format("{0} {1}%", Global.Text(10910), zoom);
		}
		private void miZoomCustom_Click(object sender, System.EventArgs e)
		{
			int zoom = m_commonData.PaintUtils.CalculateZoom(m_commonData.PageTemplate1.SizeX, m_commonData.PageTemplate1.SizeY, this.picDisplayedPage1.Width, this.picDisplayedPage1.Height);
			ZoomDlg dlg = new ZoomDlg();
			// When in fit mode (-1), stores the computed percentage first so the dialog opens at
			// the zoom that is actually shown.
			if (m_commonData.Zoom == -1)
				m_commonData.Zoom = zoom;
			dlg.Zoom = m_commonData.Zoom;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this.SetZoom(dlg.Zoom);
			}
		}
		private void btnZoomIn_Click(object sender, System.EventArgs e)
		{
			// Zooming needs a current page template for the fit calculation, so the buttons do
			// nothing without one.
			if (m_commonData.PageTemplate1 != null)
				this.Zoom(this.m_zoomStep);
		}
		private void btnZoomOut_Click(object sender, System.EventArgs e)
		{
			if (m_commonData.PageTemplate1 != null)
				this.Zoom(-this.m_zoomStep);
		}
		#endregion
		/// <summary>
		/// Moves or rotates the selected elements from the keyboard, only on Multiple-edit pages
		/// with at least one element selected. Arrows act on key-up, moving one grid cell converted
		/// to display pixels when the grid is shown, or 5 pixels otherwise. Up and left are
		/// negative. Returning true consumes the key; everything else goes to the base handler.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m)
		{
			bool result = false;
			if (m_commonData.PageTemplate1 != null && m_commonData.PageTemplate1.EditType == EditTypes.Multiple)
			{
				if (this.m_mouseUtils.SelectedElements.Count > 0)
				{
					Keys keyCode = (Keys)((int)m.WParam);
					const int WM_KEYDOWN = 0x0100;
					const int WM_KEYUP = 0x0101;
					if (m.Msg == WM_KEYDOWN)
					{
					}
					else if (m.Msg == WM_KEYUP)
					{
						int x = 0;
						int y = 0;

						// Each arrow test assigns result, so result stays true only when one of
						// the four arrows matched.
						if (result = keyCode == Keys.Right)
						{
							Size displaySize = this.picDisplayedPage1.ClientSize;
							x = (this.Grid.Show ? MouseEventsUtils.GetPixelSize(displaySize.Width, m_commonData.PageTemplate1.SizeX, this.Grid.Size.Width) : 5);
							y = 0;
						}
						else if (result = keyCode == Keys.Up)
						{
							x = 0;
							Size displaySize = this.picDisplayedPage1.ClientSize;
							y = (this.Grid.Show ? -MouseEventsUtils.GetPixelSize(displaySize.Height, m_commonData.PageTemplate1.SizeY, this.Grid.Size.Height) : -5);
						}
						else if (result = keyCode == Keys.Left)
						{
							Size displaySize = this.picDisplayedPage1.ClientSize;
							x = (this.Grid.Show ? -MouseEventsUtils.GetPixelSize(displaySize.Width, m_commonData.PageTemplate1.SizeX, this.Grid.Size.Width) : -5);
							y = 0;
						}
						else if (result = keyCode == Keys.Down)
						{
							x = 0;
							y = (this.Grid.Show ? MouseEventsUtils.GetPixelSize(this.picDisplayedPage1.ClientSize.Height, m_commonData.PageTemplate1.SizeY, this.Grid.Size.Height) : 5);
						}
						if (result)
						{
							// The sample and page are redrawn only when MoveSelected reports a
							// change.
							if (this.m_mouseUtils.MoveSelected(x, y))
							{
								UpdateDisplayedSample();
								picDisplayedPage1.Refresh();
							}
						}
						else if ((result = keyCode == Keys.Q && ModifierKeys == Keys.Control) == true)
							this.RotateSelectedElements(-5);
						else if ((result = keyCode == Keys.W && ModifierKeys == Keys.Control) == true)
							this.RotateSelectedElements(+5);
					}
				}
			}
			else
				result = false;
			return result || base.ProcessKeyPreview(ref m);
		}
		private void bntLoad_Click(object sender, System.EventArgs e)
		{
			miFileLoad_Click(null, null);		
		}
		private void bntConfig_Click(object sender, System.EventArgs e)
		{
			miConfigSystemConfig_Click(null, null);		
		}

		private void pnlMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws the splitter grip image centered in the 9-pixel gap beside the panel, clipped
			// to 9 pixels wide and to the panel height. Example: a grip 5 wide gets offset (9 -
			// 5)/2 = 2.
			if (this.m_spliterLeft != null && this.m_verticalSpliterImage != null)
				e.Graphics.DrawImage(this.m_verticalSpliterImage, 
					new Rectangle(pnlLeft.Right + Math.Max((9 - this.m_verticalSpliterImage.Width)/2, 0),
								  pnlLeft.Top + Math.Max((this.pnlLeft.Height - this.m_verticalSpliterImage.Height)/2, 0),
								  Math.Min(9, this.m_verticalSpliterImage.Width),
								  Math.Min(this.pnlLeft.Height, this.m_verticalSpliterImage.Height)),
					new Rectangle(0, 0, this.m_verticalSpliterImage.Width, this.m_verticalSpliterImage.Height),
					GraphicsUnit.Pixel
					);
			if (this.m_spliterRight != null && this.m_verticalSpliterImage != null)
				e.Graphics.DrawImage(this.m_verticalSpliterImage, 
					new Rectangle(pnlRight.Left - 9 + Math.Max((9 - this.m_verticalSpliterImage.Width)/2, 0),
								  pnlRight.Top + Math.Max((this.pnlRight.Height - this.m_verticalSpliterImage.Height)/2, 0),
								  Math.Min(9, this.m_verticalSpliterImage.Width),
								  Math.Min(this.pnlRight.Height, this.m_verticalSpliterImage.Height)),
					new Rectangle(0, 0, this.m_verticalSpliterImage.Width, this.m_verticalSpliterImage.Height),
					GraphicsUnit.Pixel
					);
			// The bottom grip is centered horizontally over the bottom panel inside the 9-pixel
			// gap above it.
			if (this.m_spliterBottom != null && this.m_horizontalSpliterImage != null)
				e.Graphics.DrawImage(this.m_horizontalSpliterImage, 
					new Rectangle(pnlBottom.Left + Math.Max((pnlBottom.Width - this.m_horizontalSpliterImage.Width)/2, 0),
								  pnlBottom.Top - 9 + Math.Max((9 - this.m_horizontalSpliterImage.Height)/2, 0),
								  Math.Min(this.pnlBottom.Width, this.m_horizontalSpliterImage.Width),
								  Math.Min(this.pnlRight.Height, this.m_horizontalSpliterImage.Height)),
					new Rectangle(0, 0, this.m_horizontalSpliterImage.Width, this.m_horizontalSpliterImage.Height),
					GraphicsUnit.Pixel
					);		
		}

		private void btnAdvanced_Click(object sender, EventArgs e)
		{
			this.btnEditAdvance_Click(null, null);
		}
		
		private void miViewCustomerReport_Click(object sender, System.EventArgs e)
		{
			// Opens the customer report page from the lab-side report folder of the current
			// customer.
			GeneralUtils.ShowHtml(Path.Combine(AlbumMakerIO.GetCustomerReportFolderForLabSide(this.m_commonData),"AlbumReport.html"));		
		}
        private const int UPDATE_SUCCESS_RESTART_REQUESTED_EXIT_CODE = -1;
        /// <summary>
        /// Returns false only when the update failed with an error message and showMessage is true;
        /// every other outcome returns true. On a successful update Environment.Exit ends the
        /// process with the restart-requested code, so Close and Application.Exit run only if that
        /// call throws and the exception is swallowed.
        /// </summary>
        private bool UpdateSoftware(bool showMessage)
        {
            if (AlbumMakerUpdateManager.CheckAndUpdateLatestVersion())
            {
                try
                {
                    Environment.Exit(UPDATE_SUCCESS_RESTART_REQUESTED_EXIT_CODE);
                }
                catch
                {
                }
                this.Close();
                Application.Exit();
            }
            else
            {
                if (!string.IsNullOrEmpty(AlbumMakerUpdateManager.LastError))
                {
                    if (showMessage)
                    {
                        MessageBox.Show(AlbumMakerUpdateManager.LastError);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Downloads and applies the newest prices file when the local configuration needs one.
        /// Messages are shown only when requested and prices are not hidden.
        /// </summary>
        private void UpdatePrices(bool showMessage)
        {
            if (showMessage)
            {
                showMessage = !m_commonData.LocalConfig.HidePrice;
            }
            if (AlbumMakerSetupCreator.NeedsPricesFile(m_commonData.LocalConfig))
            {
                string message = string.Empty;
                string localPricesPath = string.Empty;
                // The call fills message and localPricesPath by reference. A non-empty path to an
                // existing file means a new prices file was downloaded and must be loaded.
                bool hasPrices = AlbumMakerUpdateManager.CheckAndUpdateLatestPrices(m_commonData.ConfigData, m_commonData.LocalConfig.LastPricesName, ref message, ref localPricesPath);
                if (showMessage && !string.IsNullOrEmpty(message))
                {
                    CultureSupport.ShowMessageBox(message, Global.Text(hasPrices ? 7 : 2));
                }
                if (!string.IsNullOrEmpty(localPricesPath) && File.Exists(localPricesPath))
                {
                    try
                    {
                        if (m_commonData.LoadPriceUpdate(localPricesPath))
                        {
                            // The file name is saved as the last prices name only after a
                            // successful load, so a failed load is retried against the same
                            // baseline next time.
                            m_commonData.LocalConfig.LastPricesName = Path.GetFileName(localPricesPath);
                            m_commonData.SaveLocalConfig();
                            if (showMessage) // Prices updated
                                CultureSupport.ShowMessageBox(Global.Text(958), Global.Text(7));
                        }
                        else // Prices NOT updated
                        {
                            if (showMessage) CultureSupport.ShowMessageBox(Global.Text(56022), Global.Text(2));
                        }
                    }
                    catch (Exception)
                    {
                        if (showMessage) CultureSupport.ShowMessageBox(Global.Text(56022), Global.Text(2));
                    }
                    finally
                    {
                        // The downloaded file is deleted whether loading succeeded, failed or
                        // threw. A deletion error is ignored so it cannot mask the load result.
                        try
                        {
                            File.Delete(localPricesPath);
                        }
                        catch (Exception x)
                        {
                            string msg = x.Message;
                        }
                    }
                    return;
                }
            }
        }

		/// <summary>
		/// Returns false for a null, empty or missing path, or when ReplaceLabConfig fails. On
		/// success prices are reread from the new configuration, and the downloaded file name is
		/// saved only when updateDownloaderParam is set.
		/// </summary>
		private bool ReplaceConfiguration(string configPath, bool updateDownloaderParam)
		{
			bool result = !string.IsNullOrEmpty(configPath) && File.Exists(configPath);
			if( result )
			{
				result = new ConfigUtils(m_commonData).ReplaceLabConfig(configPath);
				if(result)
				{
					this.m_commonData.ReadPrices();
					if(updateDownloaderParam)
					{
						this.m_commonData.LocalConfig.DownloadedConfigName = Path.GetFileName(configPath);
						this.m_commonData.SaveLocalConfig();
					}
				}
			}
			return result;
		}
	}
}
