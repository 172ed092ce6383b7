/*
 * Shows the effect sample JPEG files found in the configured effect folder in a list view and lets
 * the user add more by running an external program. The constructor localizes the texts and calls
 * Initialize, which reads the folder, sorts the files by full path and hands them to the list view
 * builder. After the external program reports success, RefreshView appends only files not already
 * listed. The View menu items switch the list view mode, then re-run the builder's text refresh
 * and re-sync the radio checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Drawing.Imaging;
using TelbeLia.Utilities;
using TelbeLia.Database;
using AlbumMaker.Utils;

namespace AlbumMaker
{
	/// <summary>
	/// Summary description for EffectsDlg.
	/// </summary>
	public class EffectsDlg : System.Windows.Forms.Form
    {
        protected CommonData m_commonData;

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemAdd = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemView = new System.Windows.Forms.MenuItem();
            this.menuItemLargeIcon = new System.Windows.Forms.MenuItem();
            this.menuItemDetails = new System.Windows.Forms.MenuItem();
            this.menuItemList = new System.Windows.Forms.MenuItem();
            this.menuItemSmallIcon = new System.Windows.Forms.MenuItem();
            this.listView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.menuItemAdd,
                                                                                         this.menuItem2,
                                                                                         this.menuItemView});
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Index = 0;
            this.menuItemAdd.Text = "Add...";
            this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            // 
            // menuItemView
            // 
            this.menuItemView.Index = 2;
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
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.Location = new System.Drawing.Point(522, 432);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            // listView
            // 
            this.listView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.listView.ContextMenu = this.contextMenu;
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(696, 425);
            this.listView.TabIndex = 4;
            this.listView.UseCompatibleStateImageBehavior = false;
            // 
            // EffectsDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(696, 462);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.listView);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
            this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(67)), ((System.Byte)(67)), ((System.Byte)(67)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EffectsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Effects";
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnAdd;
		private System.ComponentModel.IContainer components;
        private ContextMenu contextMenu;
        private MenuItem menuItemAdd;
        private MenuItem menuItem2;
        private MenuItem menuItemView;
        private MenuItem menuItemLargeIcon;
        private MenuItem menuItemDetails;
        private MenuItem menuItemList;
        private MenuItem menuItemSmallIcon;
        private ListView listView;
        /// <summary>
        /// Fills listView from FileInfo lists; it is created in Initialize, so RefreshView and
        /// OnListViewViewChanged need Initialize to have run first.
        /// </summary>
        private EffectSampleListVeiwBuilder _builder;
        /// <summary>
        /// FileInfo objects already shown; RefreshView compares against it and appends to it, so it
        /// grows and never shrinks.
        /// </summary>
        private ArrayList _effect_samples;
        /// <summary>
        /// Shared by Sort and BinarySearch, because a binary search is only valid with the same
        /// ordering the list was sorted with.
        /// </summary>
        private FileFullNameSorter _comparer = new FileFullNameSorter();

        #region Constructor
		public EffectsDlg(CommonData commonData)
		{
			// Must run before the text assignments below, because the controls are created here.
			InitializeComponent();
            
            this.m_commonData = commonData;

            // Set the texts
            {
                this.Text = ApplicationTexts.Global.Text(4947);
                btnClose.Text = ApplicationTexts.Global.Text(11);
                menuItemAdd.Text = btnAdd.Text = ApplicationTexts.Global.Text(4601);
                menuItemView.Text = ApplicationTexts.Global.Text(4624);
                menuItemLargeIcon.Text = ApplicationTexts.Global.Text(4625);
                menuItemDetails.Text = ApplicationTexts.Global.Text(4626);
                menuItemList.Text = ApplicationTexts.Global.Text(4627);
                menuItemSmallIcon.Text = ApplicationTexts.Global.Text(4628);
            }

            // Runs after m_commonData is set, because CreateEffectSamplesList reads the effect
            // folder from it.
            Initialize();
		}
        #endregion

        #region CreateFramesList
        /// <summary>
        /// Get effect sample jpeg images in this folder
        /// </summary>
        protected ArrayList CreateEffectSamplesList()
        {
            ArrayList files = new ArrayList();

            // A missing folder or any exception while listing gives an empty list rather than an
            // error, so callers always get a list. Only the top level of the folder is searched.
            if (Directory.Exists(m_commonData.ConfigData.EffectFolder))
            {
                try
                {
                    files.AddRange((new DirectoryInfo(m_commonData.ConfigData.EffectFolder)).GetFiles("*.jpg"));
                }
                catch (Exception)
                {
                }
            } //if

            return files;
        }
        #endregion

        #region Read frames from database
        private void ReadFrames(ArrayList frames)
        {
            DBFrame frame = null;

            try
            {
                // The exception goes to GeneralUtils.OnException, leaving frames with whatever was
                // read before the failure.
                frame = new DBFrame(m_commonData.DataBase.Handle);
                frame.ReadFrames(frames);
            }
            catch (Exception exc)
            {
                GeneralUtils.OnException(exc);
            }
        }
        #endregion

        public void Initialize()
        {
            // Clear drops both items and columns, so the builder starts from an empty control.
            listView.Clear();

            _effect_samples = CreateEffectSamplesList();
            _effect_samples.Sort( _comparer );

            _builder = new EffectSampleListVeiwBuilder();
            _builder.ListView = listView;
            // The builder needs its ListView set before AddItems.
            _builder.AddItems( _effect_samples );
            
            // Shows the view mode that is current when loading; a new ListView defaults to
            // LargeIcon, so Thumbnails starts checked.
            SetRadioCheck();
        }

        private void SetRadioCheck()
        {
            // All four are cleared first so at most one stays checked.
            menuItemDetails.Checked = menuItemLargeIcon.Checked = menuItemList.Checked = menuItemSmallIcon.Checked = false;

            // Other modes, such as Tile, match no case and leave no item checked.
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

        #region Refresh list view without updating thumbnails
		public void RefreshView()
		{
            ArrayList new_effect_samples = CreateEffectSamplesList();
            // Must be sorted with _comparer before the BinarySearch calls below.
            new_effect_samples.Sort( _comparer );

            int index = -1;
            // Removes every already-known file from the new list, so only new files remain.
            // Example: shown [a, b], folder now [a, b, c]; a and b are removed and [c] is added.
            // Files deleted from disk stay shown.
            foreach( FileInfo effect_sample in _effect_samples )
            {
                if( ( index = new_effect_samples.BinarySearch( effect_sample, _comparer ) ) >= 0 )
                {
                    new_effect_samples.RemoveAt( index );
                }
            }

            if( new_effect_samples.Count > 0 )
            {
                // The appended entries are not re-sorted; _effect_samples is only iterated, never
                // searched, so its order does not matter here.
                _effect_samples.AddRange( new_effect_samples );
                _builder.AddItems( new_effect_samples );
            }
		}
        #endregion

        private void menuItemLargeIcon_Click(object sender, EventArgs e)
        {
            listView.View = View.LargeIcon;
            OnListViewViewChanged();
        }

        private void menuItemDetails_Click(object sender, EventArgs e)
        {
            listView.View = View.Details;
            OnListViewViewChanged();
        }

        private void menuItemList_Click(object sender, EventArgs e)
        {
            listView.View = View.List;
            OnListViewViewChanged();
        }

        private void menuItemSmallIcon_Click(object sender, EventArgs e)
        {
            listView.View = View.SmallIcon;
            OnListViewViewChanged();
        }

        protected void OnListViewViewChanged()
        {
            // Item texts are rebuilt so they suit the new view mode.
            _builder.RefreshListViewItemsText();
            SetRadioCheck();
        }

        #region Component Designer generated code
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
       

		#endregion
		#region btnClose_Click

		/// <summary>
		/// On close
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
            // Overrides the Cancel result that the button applies from InitializeComponent, so
            // closing reports OK.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region OnAdd
        private void OnAdd()
        {
            // The program is looked for next to this application's executable.
            string filename = Path.Combine( Application.StartupPath, "VELREVAN500 Pro.exe" );
            ExtenalComponentUtility ecu = new ExtenalComponentUtility( filename );
            // Starts it with no arguments; the list is updated only when Start returns true.
            if( ecu.Start( string.Empty ) )
            {
                RefreshView();
            }
        }
        #endregion

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            OnAdd();
        }

        private void menuItemAdd_Click(object sender, EventArgs e)
        {
            OnAdd();
        }

        sealed private class FileFullNameSorter : IComparer
        {
            public int Compare( object x, object y )
            {
                int result = 0;
                try
                {
                    // Pairs that are not both FileSystemInfo, and any exception, compare as equal
                    // (0).
                    if( x is FileSystemInfo && y is FileSystemInfo )
                    {
                        // Case-insensitive, culture-invariant comparison of full paths, so
                        // "C:\E\A.jpg" and "c:\e\a.JPG" match.
                        result = string.Compare( ( x as FileSystemInfo ).FullName, ( y as FileSystemInfo ).FullName, true, System.Globalization.CultureInfo.InvariantCulture );
                    }
                }
                catch
                {
                    result = 0;
                }
                return result; 
            }
        }
	} //class
} //namespace
