using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Windows.Forms;

using TelbeLia;
using TelbeLia.Controls;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

using AlbumMaker.Dialogs;
using AlbumMaker.Utils;

#region For MPS/MPP libraries
using AlbumElementsList = System.Collections.Generic.List<TelbeLia.Files.TmplFileElement>;
#endregion // For MPS/MPP libraries

namespace AlbumMaker
{
	/// <summary>   Main form to be used for the Album Maker. </summary>
	public partial class MainForm : Form
	{
		#region Protected Methods, Properties and Fields.

		#region Panels state.

		/// <summary>   Gets or sets a value indicating whether the left hide. </summary>
		protected bool PnlLeftHide
		{
			get
			{
				return Properties.Settings.Default.MainForm_LeftPanel_Hide;
			}
			set
			{
				Properties.Settings.Default.MainForm_LeftPanel_Hide = value;
			}
		}

		/// <summary>   Gets or sets the width of the left panel. </summary>
		protected int PnlLeftWidth
		{
			get
			{
				return Properties.Settings.Default.MainForm_LeftPanel_Width;
			}
			set
			{
				Properties.Settings.Default.MainForm_LeftPanel_Width = value;
			}
		}

		/// <summary>   Gets or sets a value indicating whether the right panel should hide. </summary>
		///
		/// <value> true to hide, false to show. </value>
		protected bool PnlRightHide
		{
			get
			{
				return Properties.Settings.Default.MainForm_RightPanel_Hide;
			}
			set
			{
				Properties.Settings.Default.MainForm_RightPanel_Hide = value;
			}
		}

		/// <summary>   Gets or sets the width of the right panel. </summary>
		protected int PnlRightWidth
		{
			get
			{
				return Properties.Settings.Default.MainForm_RightPanel_Width;
			}
			set
			{
				Properties.Settings.Default.MainForm_RightPanel_Width = value;
			}
		}

		/// <summary>   Gets or sets a value indicating whether the bottom panel should hide. </summary>
		///
		/// <value> true to hide, false to show. </value>
		protected bool PnlBottomHide
		{
			get
			{
				return Properties.Settings.Default.MainForm_BottomPanel_Hide;
			}
			set
			{
				Properties.Settings.Default.MainForm_BottomPanel_Hide = value;
			}
		}

		/// <summary>   Gets or sets the height of the bottom panel. </summary>
		protected int PnlBottomHeight
		{
			get
			{
				return Properties.Settings.Default.MainForm_BottomPanel_Height;
			}
			set
			{
				Properties.Settings.Default.MainForm_BottomPanel_Height = value;
			}
		}

		/// <summary>   Gets or sets a value indicating whether the main form move tip should show. </summary>
		///
		/// <value> true to show, false to hide. </value>
		public bool MainForm_MoveTip_Show
		{
			get
			{
				return Properties.Settings.Default.MainForm_MoveTip_Show;
			}
			set
			{
				Properties.Settings.Default.MainForm_MoveTip_Show = value;
			}
		}
		#endregion // Panels state.

		/// <summary>   Gets the profile. </summary>
		public string Profile
		{
			get
			{
				return m_profile;
			}
		}

		/// <summary>   Gets the grid data. </summary>
		public GridData Grid
		{
			get
			{
				return m_gridData;
			}
		}

		/// <summary>   Show the order finished message. </summary>
		public void ShowOrderFinished()
		{
			CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10283), ApplicationTexts.Global.Text(8));
		}
		/// <summary>   Handle utility objects. </summary>

		// Placed early in list to make it accessible by other components
		public EditToolsUtil EditUtil
		{
			get
			{
				return m_editUtil;
			}
		}

		// Placed early in list to make it accessible by other components
		public MouseEventsUtils MouseUtils
		{
			get
			{
				return m_mouseUtils;
			}
		}

		public AlbumMakerIO AlbumIO
		{
			get
			{
				return m_albumIo;
			}
		}

		public CommonData CommonData
		{
			get
			{
				return m_commonData;
			}
		}

		public AlbumActionsManager ActionsManager
		{
			get
			{
				return m_actionsManager;
			}
		}

		/// <summary>   Sets a property on a control and all of its children. </summary>
		///
		/// <param name="control">  The control. </param>
		/// <param name="propertyName"> Name of the property. </param>
		/// <param name="value">        The value. </param>
		// Sets the specified property on the specified control and all children
		private void SetPropertyRecursive(Control control, string propertyName, object value)
		{
			// Children are handled before the control itself. A control without the property is
			// skipped, and any exception from the lookup or the setter is ignored.
			foreach (Control subCtrl in control.Controls)
			{
				SetPropertyRecursive(subCtrl, propertyName, value);
			}

			try
			{
				PropertyInfo pInfo = null;
				if ((pInfo = control.GetType().GetProperty(propertyName)) != null)
				{
					pInfo.SetValue(control, value, null);
				}
			}
			catch
			{
			}
		}

		/// <summary>   Remove toolbar control. </summary>
		///
		/// <param name="control">        The control. </param>
		/// <param name="resizeParenet">  true to resize parenet. </param>
		private void RemoveToolbarControl(Control control, bool resizeParenet)
		{
			List<Control> ctrlList = new List<Control>();
			// Siblings at or to the right of the control are collected, including any at the same
			// Left.
			foreach (Control ctrl in control.Parent.Controls)
			{
				if (!object.ReferenceEquals(ctrl, control))
				{
					if (control.Left <= ctrl.Left)
					{
						ctrlList.Add(ctrl);
					}
				}
			}
			int minLength = 0;
			if (ctrlList.Count > 0)
			{
				ctrlList.Sort(delegate (Control a, Control b) { return a.Left.CompareTo(b.Left); });
				// Closes the gap. For example, with the control at Left 40 and the next sibling at
				// 72, every collected sibling moves 32 to the left and the parent can shrink by
				// 32.
				minLength = ctrlList[0].Left - control.Left;
			}
			else
			{
				// With nothing to its right, the parent shrinks by the control's own Width.
				minLength = control.Width;
			}
			control.Parent.SuspendLayout();
			for (int i = 0; i < ctrlList.Count; i++)
			{
				ctrlList[i].Left -= minLength;
			}
			if (resizeParenet)
			{
				control.Parent.Width -= minLength;
			}
			// Layout is resumed without an immediate layout pass, before the control is removed.
			control.Parent.ResumeLayout(false);
			control.Parent.Controls.Remove(control);
		}

		/// <summary>   Flip buttons. </summary>
		///
		/// <param name="buttons">  A variable-length parameters list containing buttons. </param>
		private void FlipButtons(params ImagePushButtonCtrl[] buttons)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				if (buttons[i].ImageNormal != null)
				{
					// RotateFlip changes each image in place. Applying this twice restores the
					// original orientation.
					buttons[i].ImageNormal.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
				if (buttons[i].ImageActive != null)
				{
					buttons[i].ImageActive.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
				if (buttons[i].ImageInactive != null)
				{
					buttons[i].ImageInactive.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
				if (buttons[i].ImagePushed != null)
				{
					buttons[i].ImagePushed.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
			}
		}

		/// <summary>   Executes the trackbar album picture thumbnails size value changed action. </summary>
		private void OnTrbAlbPicThumbnailsSizeValueChanged()
		{
			m_refreshBack = true;
			m_imgLstThumbnailsIndex = trbAlbPicThumbnailsSize.Value;
			// The ImageList's ImageSize only sets the size of each item's icon cell. The pictures
			// themselves are drawn in DrawItem from m_imgLstThumbnails.
			AlbumMaker.Properties.Settings.Default.MainForm_AlbPicThumbnail_Size = ltvAlbPicThumbnails.LargeImageList.ImageSize = m_imgLstThumbnails.ThumbnailSizes[m_imgLstThumbnailsIndex];
		}

		/// <summary>   Initializes the album picture thumbnails control. </summary>
		private void InitAlbPicThumbnailsCtrl()
		{
			// Initialize the thumbnail sizes
			int deltaWidth = (ThumbnailDictionary.MaxThumbnailSize.Width - ThumbnailDictionary.MinThumbnailSize.Width) / ThumbnailDictionary.THUMBNAILS_COUNT;
			// Integer steps from the minimum size. For example, with a 40 to 240 width range and a
			// count of 10, the step is 20 and the widths run 40, 60 ... 220.
			int deltaHeight = (ThumbnailDictionary.MaxThumbnailSize.Height - ThumbnailDictionary.MinThumbnailSize.Height) / ThumbnailDictionary.THUMBNAILS_COUNT;
			for (int n = 0; n < ThumbnailDictionary.THUMBNAILS_COUNT; n++)
			{
				m_imgLstThumbnails.ThumbnailSizes.Add(new System.Drawing.Size(ThumbnailDictionary.MinThumbnailSize.Width + deltaWidth * n,
					ThumbnailDictionary.MinThumbnailSize.Height + deltaHeight * n));
			}

			// Initialize the list of thumbnail
			ltvAlbPicThumbnails.LargeImageList = new ImageList();
			ltvAlbPicThumbnails.View = View.LargeIcon;

			// Initialize the trackbar
			trbAlbPicThumbnailsSize.Minimum = 0;
			// Maximum must be set before Value. A Value outside Minimum..Maximum throws.
			trbAlbPicThumbnailsSize.Maximum = m_imgLstThumbnails.ThumbnailSizes.Count - 1;
			trbAlbPicThumbnailsSize.ValueChanged += new EventHandler((sender, eventArgs) =>
			{
				OnTrbAlbPicThumbnailsSizeValueChanged();
			});
			Size lastSize = AlbumMaker.Properties.Settings.Default.MainForm_AlbPicThumbnail_Size;
			int lastIndex = m_imgLstThumbnails.ThumbnailSizes.IndexOf(lastSize);
			// IndexOf returns -1 when the saved size is not one of the generated sizes.
			if ((lastIndex >= 0) && (lastIndex < m_imgLstThumbnails.ThumbnailSizes.Count))
			{
				trbAlbPicThumbnailsSize.Value = lastIndex;
			}
			else
			{
				// With no matching saved size, start at 40% of the range, truncated. For example,
				// a Maximum of 9 gives index 3.
				trbAlbPicThumbnailsSize.Value = (int)(trbAlbPicThumbnailsSize.Maximum * 0.4);
			}
			// Called explicitly because ValueChanged does not fire when the restored index equals
			// the trackbar's current value, and the cell size must still be applied.
			OnTrbAlbPicThumbnailsSizeValueChanged();

			// Initialize the ListView
			ltvAlbPicThumbnails.OwnerDraw = true;
			// The ListView has DrawItem event
			ltvAlbPicThumbnails.DrawItem += new DrawListViewItemEventHandler(this.ltvAlbPicThumbnails_DrawItem);
			// The ListView has QueryContinueDrag event
			ltvAlbPicThumbnails.QueryContinueDrag += new QueryContinueDragEventHandler(this.ltvAlbPicThumbnails_QueryContinueDrag);
			// The ListView has MouseUp event
			ltvAlbPicThumbnails.MouseUp += new MouseEventHandler(this.ltvAlbPicThumbnails_MouseUp);
			// The ListView has MouseMove event
			ltvAlbPicThumbnails.MouseMove += new MouseEventHandler(this.ltvAlbPicThumbnails_MouseMove);
			// The ListView has MouseDown event
			ltvAlbPicThumbnails.MouseDown += new MouseEventHandler(this.ltvAlbPicThumbnails_MouseDown);
			// The ListView has GiveFeedback event
			ltvAlbPicThumbnails.GiveFeedback += new GiveFeedbackEventHandler(this.ltvAlbPicThumbnails_GiveFeedback);
		}

		/// <summary>   Executes the album picture thumbnails draw item action. </summary>
		///
		/// <param name="sender">   The sender. </param>
		/// <param name="e">        Draw list view item event information. </param>
		private void ltvAlbPicThumbnails_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			if (e.Item.Tag != null && e.Item.Tag is AlbumPicFileData)
			{
				// Refresh the whole background
				if (m_refreshBack)
				{
					m_refreshBack = false;
					Region bkgRegion = new Region(e.Item.ListView.ClientRectangle);
					e.Graphics.FillRegion(m_backBrush, bkgRegion);
				}


				// Draw the image with the thumbnail size of the ImageList
				Bitmap thumbnail = null;
				Rectangle bounds = Rectangle.Empty;
				Rectangle textBounds = Rectangle.Empty;
				// When a file had no thumbnail, bounds stays empty. Only the label is drawn, and
				// the selection fill covers the whole item.
				if (m_imgLstThumbnails.Thumbnails.TryGetValue(e.Item.ImageKey, out thumbnail))
				{
					int x = 0;
					int y = 0;
					int width = 0;
					int height = 0;
					// Determine the real size of the thumbnail
					Size size = m_imgLstThumbnails.ThumbnailSizes[m_imgLstThumbnailsIndex];
					// Determine the current bounds of the thumbnail item
					Rectangle itemBounds = e.Item.GetBounds(ItemBoundsPortion.Icon);
					// Determine the aspect ratio of the actual image
					float whRatio = (float)thumbnail.Width / (float)thumbnail.Height;
					// First assume the width fits inside the thumbnail
					width = size.Width;
					// Fit the picture inside the current cell size while keeping its aspect ratio.
					// For example, with a 160x120 cell, a 400x200 picture (ratio 2.0) gives
					// 160x80. A 300x400 picture (ratio 0.75) would need a height of 213, so it is
					// capped at 120 and its width becomes 90.
					if ((height = (int)((float)width / whRatio + 0.5f)) > size.Height)
					{
						height = size.Height;
						width = Math.Min((int)((float)height * whRatio + 0.5f), size.Width);
					}

					// The new location and dimension of the image
					x = itemBounds.X + (itemBounds.Width - width) / 2;
					y = itemBounds.Y + (itemBounds.Height - height) / 2;
					bounds = new Rectangle(x, y, width, height);
				}
				// The bound of the text next to the thumbnail
				textBounds = e.Item.GetBounds(ItemBoundsPortion.Label);
				if (e.Item.Selected)
				{
					Region itemRegion = new Region(e.Bounds);
					// The picture area is left out, so the selection colour does not show through
					// behind the image.
					itemRegion.Exclude(bounds);
					e.Graphics.FillRegion(m_selectedBrush, itemRegion);
				}
				e.Graphics.DrawString(e.Item.Text, e.Item.ListView.Font, m_labelBrush, textBounds, m_stringFormat);
				if (thumbnail != null)
				{
					e.Graphics.DrawImage(thumbnail, bounds);
				}

				AlbumPicFileData albumPicFileData = e.Item.Tag as AlbumPicFileData;
				// The badge shows the total number of uses, not the number of distinct pages. It
				// is drawn twice, offset by one pixel, for a shadow.
				if (albumPicFileData.Used.Count > 0)
				{
					e.Graphics.DrawString(albumPicFileData.Used.Count.ToString(), m_usedFont, m_usedShadowBrush, e.Bounds.Left + 1, e.Bounds.Top + 1);
					e.Graphics.DrawString(albumPicFileData.Used.Count.ToString(), m_usedFont, m_usedBrush, e.Bounds.Left, e.Bounds.Top);
				}
			}
			else
			{
				// Draw other kind of items' thumbnail with the default size
				e.DrawDefault = true;
			}
		}

		/// <summary>   Album pages scroll item to view. </summary>
		///
		/// <param name="index">    Zero-based index of the. </param>
		public void AlbumPagesScrollItemToView(int index)
		{
			// Selects only the given page before scrolling it into view.
			listViewAlbumPages.SelectAll(false);
			listViewAlbumPages.SetImageSelected(index, true);
			listViewAlbumPages.ScrollItemToView(index);
		}

		/// <summary>   Display album pictures context menu. </summary>
		///
		/// <param name="albumPicFileData"> Information describing the album picture file. </param>
		/// <param name="position">         The position. </param>
		private void DisplayAlbumPicturesContextMenu(AlbumPicFileData albumPicFileData, Point position)
		{
			albumPicturesContextMenu.MenuItems.Clear();
			if (albumPicFileData.Used.Count > 0)
			{
				Dictionary<int, int> usedPageDic = new Dictionary<int, int>();
				// Sorts the picture's own Used list in place.
				albumPicFileData.Used.Sort();
				// Counts the uses per page. For example, Used {5,3,5} gives page 3 once and page 5
				// twice, shown as the page name and "name (2)".
				for (int i = 0; i < albumPicFileData.Used.Count; i++)
				{
					int usedPage = (int)albumPicFileData.Used[i];
					if (usedPageDic.ContainsKey(usedPage))
					{
						++usedPageDic[usedPage];
					}
					else
					{
						usedPageDic.Add(usedPage, 1);
					}
				}
				foreach (KeyValuePair<int, int> apPair in usedPageDic)
				{
					string pageName = AlbumOrderData.GetAlbumPageName(m_commonData.AlbumOrderData, m_commonData.AlbumData.AlbumTypeData, apPair.Key);
					string itemText = string.Empty;
					if (apPair.Value == 1)
					{
						itemText = pageName;
					}
					else
					{
						itemText = String.Format("{0} ({1})", pageName, apPair.Value);
					}
					// The page index is stored in the menu item's Tag and read back from it in the
					// handler.
					albumPicturesContextMenu.MenuItems.Add(itemText, new EventHandler((sender, e) => { AlbumPagesScrollItemToView((int)(sender as MenuItem).Tag); })).Tag = apPair.Key;
				}
				albumPicturesContextMenu.MenuItems.Add("-");
			}
			albumPicturesContextMenu.MenuItems.Add(ApplicationTexts.Global.Text(10621), new EventHandler((sender, e) => { RotateSelectedImages90(270); }));
			albumPicturesContextMenu.MenuItems.Add(ApplicationTexts.Global.Text(10620), new EventHandler((sender, e) => { RotateSelectedImages90(90); }));
			// Lab users always get red-eye correction. Other users get it only for a single,
			// non-shared picture and only when the local config allows it.
			if (ltvAlbPicThumbnails.SelectedItems.Count == 1)
			{
				bool allowRedEyeCorrection = false;
				// The assignment inside the condition sets the flag. A shared file for a non-lab
				// user leaves it false.
				if (allowRedEyeCorrection = m_commonData.IsLabUser)
				{
				}
				else if (allowRedEyeCorrection = !albumPicFileData.IsSharedFile)
				{
					allowRedEyeCorrection = m_commonData.LocalConfig.AllowRedEyeCorrection;
				}
				if (allowRedEyeCorrection)
				{
					albumPicturesContextMenu.MenuItems.Add("-");
					albumPicturesContextMenu.MenuItems.Add(miFixRedEye.Text, new EventHandler((sender, e) => { FixRedEyeOnAlbumPicture(albumPicFileData); }));
				}
			}

			if (ltvAlbPicThumbnails.SelectedItems.Count == 1)
			{
				bool allowColorCorrection = false;
				// Same rules as red-eye correction, using the colour correction config flag.
				if (allowColorCorrection = m_commonData.IsLabUser)
				{
				}
				else if (allowColorCorrection = !albumPicFileData.IsSharedFile)
				{
					allowColorCorrection = m_commonData.LocalConfig.AllowColorCorrection;
				}
				if (allowColorCorrection)
				{
					albumPicturesContextMenu.MenuItems.Add("-");
					albumPicturesContextMenu.MenuItems.Add(miColorCorrection.Text, new EventHandler((sender, e) => { CorrectImageColorsOnAlbumPicture(albumPicFileData); }));
				}
			}
			albumPicturesContextMenu.Show(ltvAlbPicThumbnails, position);
		}

		/// <summary>   Executes the album picture thumbnails mouse down action. </summary>
		///
		/// <param name="sender">   The sender. </param>
		/// <param name="e">        Mouse event information. </param>
		private void ltvAlbPicThumbnails_MouseDown(object sender, MouseEventArgs e)
		{
			// No dragging or context menu while the cover page of an external-cover album is
			// displayed.
			if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) && GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1))
			{
				return;
			}
			// Clearing the drag state here means a click on empty space or with the right button
			// cannot drag the previously pressed picture.
			m_dradData = null;
			m_dragBoxFromMouseDown = Rectangle.Empty;
			// Check to see if the user clicked an item 
			ListViewItem item = ltvAlbPicThumbnails.GetItemAt(e.X, e.Y);
			// Just to get around the compiler warning
			ListViewItem itemNew = item;
			// Found an item under the position of the mouse
			if (item != null && itemNew.Tag != null && itemNew.Tag is AlbumPicFileData)
			{
				if (e.Button == MouseButtons.Left)
				{
					m_dradData = itemNew.Tag as AlbumPicFileData;
					Image image = GetThumbnailImage(m_dradData, 120, 120);
					if (image != null)
					{
						// New cursors are built on each left press and disposed on mouse up.
						m_dropCursor = CreateImageCursor(Cursors.Arrow, image, 0.8f);
						m_noDropCursor = CreateImageCursor(Cursors.No, image, 0.8f);
						image.Dispose();
					}
					else
					{
						m_dropCursor = null;
						m_noDropCursor = null;
					}
					// Remember the point where the mouse down occurred. The DragSize indicates
					// the size that the mouse can move before a drag event should be started.
					// Calculate the bounds of the rectangle
					Size dragSize = SystemInformation.DragSize;
					// Create a rectangle using the DragSize, with the mousedown position as the center.
					m_dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);

				}
			}
		}

		/// <summary>   Executes the album picture thumbnails mouse up action. </summary>
		///
		/// <param name="sender">   The sender. </param>
		/// <param name="e">        Mouse event information. </param>
		private void ltvAlbPicThumbnails_MouseUp(object sender, MouseEventArgs e)
		{
			if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) && GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1))
			{
				return;
			}
			// Reset
			m_dradData = null;
			// Clears the drag state on every release, including after a drag or a right click.
			m_dragBoxFromMouseDown = Rectangle.Empty;
			if (m_dropCursor != null)
			{
				m_dropCursor.Dispose();
				m_dropCursor = null;
			}
			if (m_noDropCursor != null)
			{
				m_noDropCursor.Dispose();
				m_noDropCursor = null;
			}

			if (e.Button == MouseButtons.Right)
			{
				// Check to see if the user clicked an item 
				ListViewItem item = ltvAlbPicThumbnails.GetItemAt(e.X, e.Y);
				// Just to get around the compiler warning
				ListViewItem itemNew = item;
				// Found an item under the position of the mouse
				if (item != null && itemNew.Tag != null && itemNew.Tag is AlbumPicFileData)
				{
					DisplayAlbumPicturesContextMenu(itemNew.Tag as AlbumPicFileData, e.Location);
				}
			}
		}

		/// <summary>   Executes the album picture thumbnails mouse move action. </summary>
		///
		/// <param name="sender">   The sender. </param>
		/// <param name="e">        Mouse event information. </param>
		private void ltvAlbPicThumbnails_MouseMove(object sender, MouseEventArgs e)
		{
			if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) && GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1))
			{
				return;
			}
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				if (m_dragBoxFromMouseDown != Rectangle.Empty &&
					!m_dragBoxFromMouseDown.Contains(e.Location))
				{
					// DoDragDrop does not return until the drop or cancel. Unless Escape cancelled
					// it, the drop is then applied here at the current mouse position, with the
					// drag type set to ImageList only while it is handled.
					ltvAlbPicThumbnails.DoDragDrop(m_dradData, DragDropEffects.All);
					m_mouseUtils.m_dragType = MouseEventsUtils.DragType.ImageList;
					if (!m_dragCancelled)
					{
						m_mouseUtils.SelectElement(m_mouseUtils.FindTopPictureUnderMousePoint(Control.MousePosition));
						m_mouseUtils.HandleDragImageFile(Control.MousePosition, m_dradData);
					}
					m_mouseUtils.m_dragType = MouseEventsUtils.DragType.None;
				}
			}
		}

		/// <summary>   Executes the album picture thumbnails query continue drag action. </summary>
		///
		/// <param name="sender">   The sender. </param>
		/// <param name="e">        Query continue drag event information. </param>
		private void ltvAlbPicThumbnails_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			m_dragCancelled = e.EscapePressed;
		}

		/// <summary>   Executes the album picture thumbnails give feedback action. </summary>
		///
		/// <param name="sender">   The sender. </param>
		/// <param name="e">        Give feedback event information. </param>
		private void ltvAlbPicThumbnails_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) && GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1))
			{
				return;
			}
			// Custom cursors are used only when both could be built. Otherwise the system drag
			// cursors are used.
			if (m_dropCursor != null && m_noDropCursor != null)
			{
				e.UseDefaultCursors = false;
				m_mouseUtils.m_dragType = MouseEventsUtils.DragType.ImageList;
				bool drop = false;
				Point pointClient = picDisplayedPage1.PointToClient(Control.MousePosition);
				// A fixed-mask page accepts a drop anywhere on the displayed page. Other pages
				// accept one only over a picture element.
				if (m_commonData.PageTemplate1.EditType == EditTypes.FixedMaskType)
				{
					drop = picDisplayedPage1.ClientRectangle.Contains(pointClient);
				}
				else
				{
					drop = m_mouseUtils.FindTopPictureUnderMousePoint(m_commonData.PageTemplate1, pointClient) != null;
				}
				if (drop)
				{
					Cursor.Current = m_dropCursor;
				}
				else
				{
					Cursor.Current = m_noDropCursor;
				}
			}
			else
			{
				e.UseDefaultCursors = true;
			}
			// The page is redrawn on every feedback event so it follows the drag.
			picDisplayedPage1.Invalidate();
		}

		private void btnImgFilter_Click(object sender, EventArgs e)
		{
			ContextMenu menu = new ContextMenu();
			foreach (KeyValuePair<IThumbnailsFilter, string> kvp in m_filters)
			{
				MenuItem item = new MenuItem();
				item.Text = kvp.Value;
				// The check mark relies on reference identity, so m_filter must be one of the key
				// instances in m_filters.
				item.Checked = object.ReferenceEquals(m_filter, kvp.Key);
				item.Tag = kvp.Key;
				item.Click += OnThumbnailsFilterClick;
				menu.MenuItems.Add(item);
			}
			menu.Show(btnImgFilter, new Point(0, btnImgFilter.Height));
		}

		private void OnThumbnailsFilterClick(object sender, EventArgs e)
		{
			if (sender is MenuItem)
			{
				MenuItem item = sender as MenuItem;
				if (item.Tag != null && item.Tag is IThumbnailsFilter)
				{
					IThumbnailsFilter filter = item.Tag as IThumbnailsFilter;
					// Choosing the current filter again does nothing. A new filter re-tests every
					// file, adding or removing its item.
					if (!object.ReferenceEquals(m_filter, filter))
					{
						m_filter = filter;
						foreach (AlbumPicFileData albPicFileData in m_commonData.AlbumData.Files)
						{
							ApplyThumbnailsFilter(m_filter, albPicFileData);
						}
					}
				}
			}
		}

		private void btnImgSort_Click(object sender, EventArgs e)
		{
			ContextMenu menu = new ContextMenu();
			foreach (KeyValuePair<IComparer, string> kvp in m_compares)
			{
				MenuItem item = new MenuItem();
				item.Text = kvp.Value;
				// The current sorter is found by reference identity with the comparers in
				// m_compares.
				item.Checked = object.ReferenceEquals(ltvAlbPicThumbnails.ListViewItemSorter, kvp.Key);
				item.Tag = kvp.Key;
				item.Click += OnThumbnailsComparerClick;
				menu.MenuItems.Add(item);
			}

			menu.MenuItems.Add("-");
			MenuItem miAscending = new MenuItem();
			miAscending.Text = ApplicationTexts.Global.Text(61141);
			miAscending.RadioCheck = true;
			miAscending.Checked = ltvAlbPicThumbnails.Sorting == SortOrder.Ascending;
			miAscending.Click += new EventHandler((s, eA) =>
			{
				ltvAlbPicThumbnails.Sorting = SortOrder.Ascending;
				// Sort is called again so the new order is applied immediately.
				ltvAlbPicThumbnails.Sort();
			});
			menu.MenuItems.Add(miAscending);
			MenuItem miDescending = new MenuItem();
			miDescending.Text = ApplicationTexts.Global.Text(61142);
			miDescending.RadioCheck = true;
			miDescending.Checked = ltvAlbPicThumbnails.Sorting == SortOrder.Descending;
			miDescending.Click += new EventHandler((s, eA) =>
			{
				ltvAlbPicThumbnails.Sorting = SortOrder.Descending;
				ltvAlbPicThumbnails.Sort();
			});
			menu.MenuItems.Add(miDescending);
			menu.Show(btnImgSort, new Point(0, btnImgSort.Height));
		}

		private void OnThumbnailsComparerClick(object sender, EventArgs e)
		{
			if (sender is MenuItem)
			{
				MenuItem item = sender as MenuItem;
				if (item.Tag != null && item.Tag is IComparer)
				{
					IComparer compare = item.Tag as IComparer;
					if (!object.ReferenceEquals(ltvAlbPicThumbnails.ListViewItemSorter, compare))
					{
						// Setting ListViewItemSorter also sorts the list at once.
						ltvAlbPicThumbnails.ListViewItemSorter = compare;
					}
				}
			}
		}

		/// <summary>   Clears the album picture thumbnails. </summary>
		private void ClearAlbPicThumbnails()
		{
			ltvAlbPicThumbnails.Items.Clear();
			lblAlbPicStatus.Text = string.Empty;
			m_imgLstThumbnails.Thumbnails.Clear();
		}

		/// <summary>   Gets the keys. </summary>
		///
		/// <param name="albPicFileData">   Information describing the album picture file. </param>
		/// <param name="itemKey">          The item key. </param>
		/// <param name="imageKey">         The image key. </param>
		///
		/// <returns>   true if it succeeds, false if it fails. </returns>
		private bool GetKeys(AlbumPicFileData albPicFileData, ref string itemKey, ref string imageKey)
		{
			bool succeed = false;
			// The file name alone is both the item key and the image key, without the folder. A
			// picture with an empty name gets no item.
			if (succeed = !string.IsNullOrEmpty(albPicFileData.Name))
			{
				itemKey = albPicFileData.Name;
				imageKey = albPicFileData.Name;
			}
			return succeed;
		}

		/// <summary>   Gets album picture thumbnail item text. </summary>
		///
		/// <param name="albPicFileData">   Information describing the album picture file. </param>
		///
		/// <returns>   The album picture thumbnail item text. </returns>
		private string GetAlbPicThumbnailItemText(AlbumPicFileData albPicFileData)
		{
			return albPicFileData.Name;
		}

		/// <summary>   Adds an album picture thumbnail item. </summary>
		///
		/// <param name="albPicFileData">   Information describing the album picture file. </param>
		///
		/// <returns>   The new album picture thumbnail item. </returns>
		private ListViewItem AddAlbPicThumbnailItem(AlbumPicFileData albPicFileData, string itemKey, string imageKey)
		{
			ListViewItem item = null;
			// The item carries its picture before it is added: the list sorts on Add, by the pictures.
			(item = new ListViewItem(GetAlbPicThumbnailItemText(albPicFileData), imageKey)).Tag = albPicFileData;
			item.Name = imageKey;
			ltvAlbPicThumbnails.Items.Add(item);
			return item;
		}

		/// <summary>   Removes the album picture thumbnail item. </summary>
		///
		/// <param name="albPicFileData">   Information describing the album picture file. </param>
		/// <param name="itemKey">          The item key. </param>
		/// <param name="imageKey">         The image key. </param>
		private void RemoveAlbPicThumbnailItem(AlbumPicFileData albPicFileData, string itemKey, string imageKey)
		{
			ltvAlbPicThumbnails.Items.RemoveByKey(imageKey);
		}

		/// <summary>
		/// Applies the thumbnails filter to change the result set showed
		/// </summary>
		private bool ApplyThumbnailsFilter(IThumbnailsFilter filter, AlbumPicFileData albPicFileData, ListViewItem item)
		{
			bool succeed = false;
			string itemKey = string.Empty;
			string imageKey = string.Empty;
			if (succeed = GetKeys(albPicFileData, ref itemKey, ref imageKey))
			{
				// A null filter shows every picture.
				bool check = filter != null ? filter.ToCheck(albPicFileData) : true;
				succeed = check;
				if (check)
				{
					// An item already shown is reused, so repeating the filter never adds a
					// duplicate.
					if (!HasAlbPicThumbnail(albPicFileData))
					{
						item = AddAlbPicThumbnailItem(albPicFileData, itemKey, imageKey);
					}
					else
					{
						item = GetAlbPicThumbnail(albPicFileData);
					}
				}
				else
				{
					if (HasAlbPicThumbnail(albPicFileData))
					{
						RemoveAlbPicThumbnailItem(albPicFileData, itemKey, imageKey);
					}
				}
			}
			return succeed;
		}

		/// <summary>
		/// Applies the thumbnails filter to change the result set showed
		/// </summary>
		private bool ApplyThumbnailsFilter(IThumbnailsFilter filter, AlbumPicFileData albPicFileData)
		{
			ListViewItem item = null;
			return ApplyThumbnailsFilter(filter, albPicFileData, item);
		}

		/// <summary>   Adds an album picture thumbnail. </summary>
		///
		/// <param name="albPicFileData">   Information describing the album picture file. </param>
		private ListViewItem AddAlbPicThumbnail(AlbumPicFileData albPicFileData)
		{
			ListViewItem item = null;
			string itemKey = string.Empty;
			string imageKey = string.Empty;
			if (GetKeys(albPicFileData, ref itemKey, ref imageKey))
			{
				string fullPath = Path.Combine(albPicFileData.Folder, albPicFileData.Name);
				try
				{
					if (File.Exists(fullPath))
					{
						// Thumbnails are always created at the maximum size and scaled down when
						// drawn, so changing the trackbar needs no reload. If the key already
						// exists, Add throws and the exception is reported. The filter step below
						// is then skipped, so no item is added.
						Bitmap thumbnail = ThumbnailDictionary.CreateThumbnailImage(fullPath, ThumbnailDictionary.MaxThumbnailSize);
						m_imgLstThumbnails.Thumbnails.Add(imageKey, thumbnail);
					}
					// Do filter
					ApplyThumbnailsFilter(m_filter, albPicFileData, item);
				}
				catch (Exception exp)
				{
					GeneralUtils.OnException(exp);
				}
			}
			return item;
		}

		/// <summary>   Updates the album picture thumbnail. </summary>
		///
		/// <param name="albPicFileData">   Information describing the album picture file. </param>
		private void UpdateAlbPicThumbnail(AlbumPicFileData albPicFileData)
		{
			string itemKey = string.Empty;
			string imageKey = string.Empty;
			if (GetKeys(albPicFileData, ref itemKey, ref imageKey))
			{
				string fullPath = Path.Combine(albPicFileData.Folder, albPicFileData.Name);
				try
				{
					if (File.Exists(fullPath))
					{
						Bitmap thumbnail = ThumbnailDictionary.CreateThumbnailImage(fullPath, ThumbnailDictionary.MaxThumbnailSize);
						// The indexer inserts the thumbnail when the key is missing and replaces
						// it otherwise.
						m_imgLstThumbnails.Thumbnails[imageKey] = thumbnail;
					}
				}
				catch (Exception exp)
				{
					GeneralUtils.OnException(exp);
				}
			}
		}

		/// <summary>   Removes the album picture thumbnail. </summary>
		///
		/// <param name="albPicFileData">   Information describing the album picture file. </param>
		private void RemoveAlbPicThumbnail(AlbumPicFileData albPicFileData)
		{
			string itemKey = string.Empty;
			string imageKey = string.Empty;
			if (GetKeys(albPicFileData, ref itemKey, ref imageKey))
			{
				try
				{
					// Remove the item along with the image
					RemoveAlbPicThumbnailItem(albPicFileData, itemKey, imageKey);
					// Remove the thumbnail image
					m_imgLstThumbnails.Thumbnails.Remove(imageKey);
				}
				catch (Exception exp)
				{
					GeneralUtils.OnException(exp);
				}
			}
		}

		/// <summary>   Displays the album picture thumbnails. </summary>
		private void DisplayAlbPicThumbnails()
		{
			foreach (AlbumPicFileData albPicFileData in m_commonData.AlbumData.Files)
			{
				AddAlbPicThumbnail(albPicFileData);
			}
		}
		#endregion // Protected Methods, Properties and Fields.
	}
}
