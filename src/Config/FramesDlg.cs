/*
 * Lists the frame templates stored in the database in a list view and lets the user add or edit
 * them through TemplateRunner.TemplateMaker. The constructor localises the captions and calls
 * Initialize, which reads frames through DBFrame, sorts them with _comparer and hands them to a
 * TemplateSingleDataListViewBuilder bound to listView. After an add or an edit, RefreshView reads
 * the database again, appends only the frames not already held in _frames, and then refreshes the
 * item texts. The View submenu switches the list view mode and keeps one radio mark in step with
 * it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using TelbeLia;
using TelbeLia.Objects;
using TelbeLia.Database;
using TelbeLia.Utilities;
using AlbumMaker.Utils;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Summary description for FramesDlg.
	/// </summary>
	public class FramesDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnEdit;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItemAdd;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemView;
		private System.Windows.Forms.MenuItem menuItemLargeIcon;
		private System.Windows.Forms.MenuItem menuItemDetails;
		private System.Windows.Forms.MenuItem menuItemList;
		private System.Windows.Forms.MenuItem menuItemSmallIcon;
		/// <summary>
		/// Newly read lists are sorted with this comparer before BinarySearch, so the search and
		/// the sort use the same ordering.
		/// </summary>
		private TemplateSingleDataIdComparer _comparer = new TemplateSingleDataIdComparer();
		/// <summary>
		/// Frames currently shown in the list. RefreshView compares fresh reads against this list
		/// and appends the new ones to it.
		/// </summary>
		private ArrayList _frames = new ArrayList();
		private TemplateSingleDataListViewBuilder _builder = null;
		protected AlbumMaker.Utils.CommonData m_commonData;
		private System.Windows.Forms.ListView listView;

		public FramesDlg(AlbumMaker.Utils.CommonData commonData)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent, so the localised texts replace the designer's
			// literal captions. Initialize needs m_commonData for the database handle.
			m_commonData = commonData;
			Text = ApplicationTexts.Global.Text(1510);
			btnClose.Text =	ApplicationTexts.Global.Text(11);				
			menuItemEdit.Text = btnEdit.Text = ApplicationTexts.Global.Text(4605);
			menuItemAdd.Text = btnAdd.Text = ApplicationTexts.Global.Text(4601);
			menuItemView.Text = ApplicationTexts.Global.Text(4624);
			menuItemLargeIcon.Text = ApplicationTexts.Global.Text(4625);
			menuItemDetails.Text = ApplicationTexts.Global.Text(4626);
			menuItemList.Text = ApplicationTexts.Global.Text(4627);
			menuItemSmallIcon.Text = ApplicationTexts.Global.Text(4628);
			Initialize();
		}

		private ArrayList ReadFrames()
		{
			ArrayList rv = new ArrayList();			
			try
			{
				DBFrame frame = new DBFrame(m_commonData.DataBase.Handle);
				frame.ReadFrames(rv);						
			}
			catch (Exception e)
			{				
				// On any read error the dialog shows an empty list rather than a partial one. The
				// error is passed to GeneralUtils.OnException.
				rv.Clear();
				GeneralUtils.OnException(e);
			}
			return rv;
		}

		public void Initialize()
		{
			// ListView.Clear removes columns as well as items. A new builder is created on each
			// call and bound to the emptied list view.
			listView.Clear();
			_frames = ReadFrames();
			_frames.Sort(_comparer);
			_builder = new TemplateSingleDataListViewBuilder(TemplateSingleTypes.FRAME);
			_builder.ListView = listView;
			_builder.AddItems(_frames);
			SetRadioCheck();
		}

		private void SetRadioCheck()
		{
			// All four marks are cleared first, so at most one stays checked. A View value outside
			// these four cases, such as Tile, leaves none checked.
			menuItemDetails.Checked = menuItemLargeIcon.Checked = menuItemList.Checked = menuItemSmallIcon.Checked = false;
			switch (listView.View)
			{
				case View.Details:
					menuItemDetails.Checked = true;
					break;
				case View.LargeIcon:
					menuItemLargeIcon.Checked = true;
					break;
				case View.List:
					menuItemList.Checked = true;
					break;
				case View.SmallIcon:
					menuItemSmallIcon.Checked = true;
					break;
			}
		}

		public void RefreshView()
		{
			ArrayList newFrames = ReadFrames();
			// The BinarySearch below needs this list sorted by the same comparer it searches with.
			newFrames.Sort(_comparer);
			int index = -1;
			foreach(TemplateSingleData frame in _frames)
			{
				// Each frame already shown is dropped from the fresh list, so what remains are
				// frames added since the last read. Example: shown {A, B} and read {A, B, C}
				// leaves {C}, which is appended. Frames no longer in the database are not removed
				// here.
				if ((index = newFrames.BinarySearch(frame, _comparer)) >= 0)
				{
					newFrames.RemoveAt(index);
				}
			}
			if (newFrames.Count > 0)
			{
				_frames.AddRange(newFrames);
				_builder.AddItems(newFrames);
			}
			// Runs even when nothing was added, so existing items pick up changed texts.
			_builder.RefreshListViewItemsText();
		}

		private void menuItemLargeIcon_Click(object sender, System.EventArgs e)
		{
			listView.View = View.LargeIcon;
			OnListViewViewChanged();
		}

		private void menuItemDetails_Click(object sender, System.EventArgs e)
		{
			listView.View = View.Details;
			OnListViewViewChanged();
		}

		private void menuItemList_Click(object sender, System.EventArgs e)
		{
			listView.View = View.List;
			OnListViewViewChanged();
		}

		private void menuItemSmallIcon_Click(object sender, System.EventArgs e)
		{
			listView.View = View.SmallIcon;
			OnListViewViewChanged();
		}

		protected void OnListViewViewChanged()
		{
			// Refreshes the item texts for the new view mode, then moves the radio mark to that
			// mode.
			_builder.RefreshListViewItemsText();
			SetRadioCheck();
		}		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemView = new System.Windows.Forms.MenuItem();
			this.menuItemLargeIcon = new System.Windows.Forms.MenuItem();
			this.menuItemDetails = new System.Windows.Forms.MenuItem();
			this.menuItemList = new System.Windows.Forms.MenuItem();
			this.menuItemSmallIcon = new System.Windows.Forms.MenuItem();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.listView = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItemAdd,
																						this.menuItemEdit,
																						this.menuItem2,
																						this.menuItemView});
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Text = "Add...";
			this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.Text = "Edit..";
			this.menuItemEdit.Click += new System.EventHandler(this.menuItemEdit_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// menuItemView
			// 
			this.menuItemView.Index = 3;
			this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemLargeIcon,
																						 this.menuItemDetails,
																						 this.menuItemList,
																						 this.menuItemSmallIcon});
			this.menuItemView.Text = "View";
			// 
			// menuItemLargeIcon
			// 
			this.menuItemLargeIcon.Index = 0;
			this.menuItemLargeIcon.RadioCheck = true;
			this.menuItemLargeIcon.Text = "Thumbnails";
			this.menuItemLargeIcon.Click += new System.EventHandler(this.menuItemLargeIcon_Click);
			// 
			// menuItemDetails
			// 
			this.menuItemDetails.Index = 1;
			this.menuItemDetails.RadioCheck = true;
			this.menuItemDetails.Text = "Details";
			this.menuItemDetails.Click += new System.EventHandler(this.menuItemDetails_Click);
			// 
			// menuItemList
			// 
			this.menuItemList.Index = 2;
			this.menuItemList.RadioCheck = true;
			this.menuItemList.Text = "List";
			this.menuItemList.Visible = false;
			this.menuItemList.Click += new System.EventHandler(this.menuItemList_Click);
			// 
			// menuItemSmallIcon
			// 
			this.menuItemSmallIcon.Index = 3;
			this.menuItemSmallIcon.RadioCheck = true;
			this.menuItemSmallIcon.Text = "Small icon ";
			this.menuItemSmallIcon.Visible = false;
			this.menuItemSmallIcon.Click += new System.EventHandler(this.menuItemSmallIcon_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.btnAdd.ForeColor = System.Drawing.Color.Black;
			this.btnAdd.Location = new System.Drawing.Point(435, 432);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 23);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = false;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.Location = new System.Drawing.Point(609, 432);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
			this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.btnEdit.ForeColor = System.Drawing.Color.Black;
			this.btnEdit.Location = new System.Drawing.Point(522, 432);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(80, 23);
			this.btnEdit.TabIndex = 3;
			this.btnEdit.Text = "Edit";
			this.btnEdit.UseVisualStyleBackColor = false;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// listView
			// 
			this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listView.ContextMenu = this.contextMenu;
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(696, 425);
			this.listView.TabIndex = 4;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
			// 
			// FramesDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(696, 462);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.btnEdit);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(67)), ((System.Byte)(67)), ((System.Byte)(67)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FramesDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Frames";
			this.ResumeLayout(false);

		}
		#endregion

		private void OnAdd()
		{			
			// The list is refreshed only when MakeTemplate returns true.
			if (TemplateRunner.TemplateMaker.MakeTemplate(TemplateSingleTypes.FRAME))
			{
				RefreshView();
			}
		}

		private void OnEdit()
		{
			// Editing needs exactly one selected item. Selecting none or several items gives a
			// warning instead.
			if (listView.SelectedItems.Count == 1)
			{
				ListViewItem item = listView.SelectedItems[0];
				if (item.Tag is TemplateSingleData)
				{
					TemplateSingleData data = (TemplateSingleData) item.Tag;
					// The comparison ignores case and uses the invariant culture. The frame named
					// FrameData.BORDER_FRAME_NAME can't be edited and shows a warning instead.
					if (String.Compare(FrameData.BORDER_FRAME_NAME, data.Name, true, CultureInfo.InvariantCulture) != 0)
					{
						if (TemplateRunner.TemplateMaker.EditTemplate(TemplateSingleTypes.FRAME, data.Name))
						{
							// After a successful edit, the old item is removed, the template is
							// reread into the same data object, and a new item is added and
							// selected. RefreshView then updates the item texts.
							listView.Items.Remove(item);
							DBFrame db = new DBFrame(m_commonData.DataBase.Handle);
							db.ReadTemplate(data);
							_builder.AddItem(data).Selected = true;
							RefreshView();
						}
					}
					else
					{
						MessageBox.Show(String.Format(ApplicationTexts.Global.Text(4071), FrameData.BORDER_FRAME_NAME), ApplicationTexts.Global.Text(2),MessageBoxButtons.OK, MessageBoxIcon.Warning);						
					}
				}
			}
			else
			{
				MessageBox.Show(ApplicationTexts.Global.Text(4073), ApplicationTexts.Global.Text(2), MessageBoxButtons.OK, MessageBoxIcon.Warning);						
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			OnEdit();			
		}

		private void lstvFrames_DoubleClick(object sender, System.EventArgs e)
		{
			OnEdit();
		}

		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			OnEdit();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			OnAdd();						
		}

		private void menuItemAdd_Click(object sender, System.EventArgs e)
		{
			OnAdd();			
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal dialog with the result OK.
			DialogResult = DialogResult.OK;			
		}

		private void listView_DoubleClick(object sender, System.EventArgs e)
		{			
			OnEdit();
		}
	}
}
