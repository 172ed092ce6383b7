/*
 * Shows the orders in the caller's album order list, one list row per order, so the user can pick
 * one to open, delete some, rename one, or, for lab users, search for one. The constructor keeps
 * references to the shared list, the shared data and the IO object. OpenAlbum_Load then fills the
 * rows, storing each order in its row's Tag, and every handler and the sorter reads that Tag to
 * get back to the order. Deleting removes orders from the view, the shared list and storage, and
 * records their numbers. OK records the chosen order's index in the shared list. The caller reads
 * DeletedAlbums and SelectedOrderIndex after the dialog closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	public class OpenAlbumDlg : System.Windows.Forms.Form
	{
		#region Public properties
		/// <summary>
		/// Numbers of the orders deleted while the dialog was open, added in the order
		/// btnDelete_Click processed them.
		/// </summary>
		public StringList DeletedAlbums
		{
			get{return m_deletedAlbums;}
		}
		/// <summary>
		/// Index of the confirmed order in the shared list, or -1. Deletions shrink that list
		/// first, so the index refers to the list as it stands after them.
		/// </summary>
		public int SelectedOrderIndex
		{
			get{return m_selectedIndex;}
		}
		#endregion

		#region private members
		/// <summary>
		/// In Delete mode, Load retitles the form and hides OK. Double-click confirms only in Open
		/// mode.
		/// </summary>
		private OpenAlbumDlgType m_dlgType = OpenAlbumDlgType.Open;
		/// <summary>
		/// The caller's list itself, assigned by reference, so removals made here are visible to
		/// the caller.
		/// </summary>
		private System.Collections.ArrayList m_albumOrders;
		private int m_selectedIndex = -1;
		private StringList m_deletedAlbums = new StringList();
		private AlbumMaker.Utils.CommonData m_commonData;
		private AlbumMakerIO m_albumIO;
		#endregion

		/// <summary>
		/// Win32 style bits that CreateParams ORs in: a drop shadow class style, and right-to-left
		/// layout extended styles.
		/// </summary>
		const int CS_DROPSHADOW = 0x00020000;
		const int WS_EX_LAYOUTRTL = 0x00400000;
		const int WS_EX_NOINHERITLAYOUT = 0x00100000;



		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.ListView listViewOrders;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader_Created;
		private System.Windows.Forms.Button btnChangeName;
		private System.Windows.Forms.Button searchBtn;

		private System.ComponentModel.Container components = null;

		#region public methods
		/// <summary>
		/// For lab users, the constructor also relabels the Created column as the upload time.
		/// </summary>
		public OpenAlbumDlg(
			System.Collections.ArrayList albumOrders,
			AlbumMaker.Utils.CommonData commonData,
			AlbumMakerIO albumIO,
			OpenAlbumDlgType dlgType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ApplicationTexts.Global.SetDialogTexts(this);
			
			m_commonData = commonData;
			m_albumOrders = albumOrders;
			m_dlgType = dlgType;
			m_albumIO = albumIO;

			if (m_commonData.IsLabUser)
			{
				for (int i = 0; i < listViewOrders.Columns.Count; i++)
				{
					// Finds the column by its Tag, which InitializeComponent sets to "Created"
					// only on columnHeader_Created. The match therefore doesn't depend on column
					// order or caption.
					if (
						null != listViewOrders.Columns[i].Tag
						&& "Created" == (string)listViewOrders.Columns[i].Tag)
					{
						listViewOrders.Columns[i].Text = ApplicationTexts.Global.Text(552); // Upload time
						// Leaves the constructor itself, so any code added after this loop would
						// be skipped for lab users.
						return;
					}
				}
			}
		} //OpenAlbumDlg()


		/// <summary>
		/// Builds the controls only and never reads forText. The data fields stay null, yet
		/// OpenAlbum_Load and the buttons read them.
		/// </summary>
		public OpenAlbumDlg(bool forText)
		{
			InitializeComponent();
		}
		#endregion

		#region protected methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.listViewOrders = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Created = new System.Windows.Forms.ColumnHeader();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnChangeName = new System.Windows.Forms.Button();
			this.searchBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(576, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ( (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnOk.Location = new System.Drawing.Point(496, 232);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 15;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// listViewOrders
			// 
			this.listViewOrders.Anchor = ( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.listViewOrders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader4,
            this.columnHeader_Created});
			this.listViewOrders.FullRowSelect = true;
			this.listViewOrders.HideSelection = false;
			this.listViewOrders.Location = new System.Drawing.Point(8, 16);
			this.listViewOrders.Name = "listViewOrders";
			this.listViewOrders.Size = new System.Drawing.Size(640, 208);
			this.listViewOrders.TabIndex = 14;
			this.listViewOrders.UseCompatibleStateImageBehavior = false;
			this.listViewOrders.View = System.Windows.Forms.View.Details;
			this.listViewOrders.DoubleClick += new System.EventHandler(this.listViewOrders_DoubleClick);
			this.listViewOrders.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewOrders_ColumnClick);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Order #";
			this.columnHeader3.Width = 135;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Pages #";
			this.columnHeader5.Width = 57;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 85;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Cover";
			this.columnHeader2.Width = 112;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Status";
			this.columnHeader4.Width = 88;
			// 
			// columnHeader_Created
			// 
			this.columnHeader_Created.Tag = "Created";
			this.columnHeader_Created.Text = "Created";
			this.columnHeader_Created.Width = 148;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ( (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnDelete.Location = new System.Drawing.Point(8, 232);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 15;
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnChangeName
			// 
			this.btnChangeName.Anchor = ( (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnChangeName.Location = new System.Drawing.Point(88, 232);
			this.btnChangeName.Name = "btnChangeName";
			this.btnChangeName.Size = new System.Drawing.Size(104, 23);
			this.btnChangeName.TabIndex = 17;
			this.btnChangeName.Text = "Change Name";
			this.btnChangeName.Click += new System.EventHandler(this.btnChangeName_Click);
			// 
			// searchBtn
			// 
			this.searchBtn.Anchor = ( (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.searchBtn.Location = new System.Drawing.Point(197, 232);
			this.searchBtn.Name = "searchBtn";
			this.searchBtn.Size = new System.Drawing.Size(104, 23);
			this.searchBtn.TabIndex = 17;
			this.searchBtn.Text = "Search";
			this.searchBtn.Click += new System.EventHandler(this.searchBtn_Click);
			// 
			// OpenAlbumDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(658, 260);
			this.Controls.Add(this.searchBtn);
			this.Controls.Add(this.btnChangeName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.listViewOrders);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenAlbumDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Open Album";
			this.Load += new System.EventHandler(this.OpenAlbum_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Protected

		/// <summary>
		/// Asks for confirmation, then deletes every selected row, using a busy cursor and a
		/// disabled list while it works.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (this.listViewOrders.SelectedItems.Count == 0)
				return;

			DialogResult result = TelbeLia.Utilities.CultureSupport.ShowMessageBox(
				ApplicationTexts.Global.Text( 10027 ),
				ApplicationTexts.Global.Text( 3 ),
				MessageBoxButtons.YesNo);

			if (result == DialogResult.No)
				return;

			// Repaints the form after the message box closes, before the long loop starts.
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;
			listViewOrders.Enabled = false;

			// Runs backwards because removing an item from Items also removes it from
			// SelectedItems. A forward index would skip rows.
			for (int i = listViewOrders.SelectedItems.Count - 1; i >= 0; i--)
			{
				ListViewItem li = listViewOrders.SelectedItems[i];
					
				if (li.Tag is AlbumOrderData)
				{
					AlbumOrderData aod = (AlbumOrderData)li.Tag;

					// If the order being deleted is the album currently displayed (numbers
					// compared case-insensitively), the main form closes it first.
					if (
						this.m_commonData.DisplayType == AlbumMaker.Utils.DisplayTypes.Album
						&& null != this.m_commonData.AlbumOrderData
						&& null != m_commonData.AlbumOrderData.OrderData
						&& 0 == string.Compare(m_commonData.AlbumOrderData.OrderData.Number, aod.OrderData.Number, true, System.Globalization.CultureInfo.InvariantCulture))
					{
						this.m_commonData.MainForm.CloseDisplayedItem();
					}
					
					// The number is recorded, the order is removed through AlbumMakerIO, and it is
					// dropped from the shared list.
					m_deletedAlbums.Add(aod.OrderData.Number);
					m_albumIO.RemoveOrder(aod.OrderData.Number);
					m_albumOrders.Remove(aod);
				}

				// Rows whose Tag is not an order are still removed, but only from the view.
				this.listViewOrders.Items.Remove(li);
			}

			listViewOrders.Enabled = true;
			this.Cursor = Cursors.Default;
		} //btnDelete_Click()


		/// <summary>
		/// Returns the six cell texts in column order. albumTypeData is not read. A negative
		/// MiddlePageCount shows as "0", e.g. -2 gives "0". Status shows text 20613 for sent or
		/// paid orders and 20612 otherwise.
		/// </summary>
		private string[] CreateOrderStrings(AlbumOrderData albumOrderData, AlbumTypeData albumTypeData)
		{
			string[] strings = new string[] 	
				{
					albumOrderData.OrderData.Number,
					Math.Max(0, albumOrderData.MiddlePageCount).ToString(),
					albumOrderData.OrderData.Description,
					albumOrderData.PhysicalAlbumName,
					ApplicationTexts.Global.Text(    this.AlreadySendOrPayed(albumOrderData)? 20613: 20612   ),
					albumOrderData.OrderData.CreatedTime.ToString()
				};

			return strings;
		} //CreateOrderStrings()


		protected override CreateParams CreateParams
		{
			get 
			{
				CreateParams cp = base.CreateParams;

				// Outside the designer, every window gets the drop shadow. The mirrored layout is
				// added only when the texts are right-to-left.
				if (!this.DesignMode)
				{
					cp.ClassStyle |= CS_DROPSHADOW;

					if (null != ApplicationTexts.Global && ApplicationTexts.Global.RightToLeft)
					{
						// The second flag keeps the mirroring from being inherited by child
						// windows.
						cp.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;

						this.RightToLeft = RightToLeft.Yes;
					}
				}

				return cp;
			}
		} //CreateParams()

		#endregion

		private void OpenAlbum_Load(object sender, System.EventArgs e)
		{
			if (ApplicationTexts.Global.RightToLeft)
			{
				for(int i=0; i<this.Controls.Count; i++)
				{
					this.Controls[i].RightToLeft = RightToLeft.Yes;
				}
			}
			// Mirrors the column layout whenever the form itself is right-to-left.
			listViewOrders.RightToLeftLayout = (RightToLeft == RightToLeft.Yes);
			
			if(!m_commonData.IsLabUser)
			{
				searchBtn.Visible = false;
               
			}
			// Each row's Tag holds its order, which the delete, OK, rename, search and sort code
			// all rely on.
			foreach (AlbumOrderData aod in m_albumOrders)
			{
				listViewOrders.Items.Add(
					new ListViewItem(this.CreateOrderStrings(aod, null))).Tag = aod;
			}

			// Preselects the first row so OK works without a click.
			if (listViewOrders.Items.Count > 0)
				listViewOrders.Items[0].Selected = true;

			if (m_dlgType == OpenAlbumDlgType.Delete)
			{
				Text = ApplicationTexts.Global.Text( 10525 );
				btnOk.Visible = false;
			}
		} //OpenAlbum_Load()

		/// <summary>
		/// True when any one holds: payment status is not NotPaid, payment type is CreditCard or
		/// CREDIT_IN_PAYMENT, or upload status is LAB_STATUS or PYMENT_SENT.
		/// </summary>
		private bool AlreadySendOrPayed(AlbumOrderData orderData)
		{
			bool isDone =
				orderData.WasPaid != PaymentStatusTypes.NotPaid
				|| orderData.PaymentType == PaymentTypes.CreditCard
				|| orderData.PaymentType == PaymentTypes.CREDIT_IN_PAYMENT
				|| orderData.UploadStatus == UploadStatusTypes.LAB_STATUS
				|| orderData.UploadStatus == UploadStatusTypes.PYMENT_SENT
				;

			return isDone;
		}

		/// <summary>
		/// An empty list ends with Cancel. No selection shows a message and keeps the dialog open.
		/// Otherwise the first selected row decides the result, and setting DialogResult closes the
		/// modal dialog.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (this.listViewOrders.Items.Count == 0)
			{
				this.DialogResult = DialogResult.Cancel;
				return;
			}
			if (this.listViewOrders.SelectedItems.Count == 0)
			{
				CultureSupport.ShowMessageBox(
					ApplicationTexts.Global.Text( 10009 ),
					ApplicationTexts.Global.Text( 3 ),
					MessageBoxButtons.OK);
				return;
			}

			if (this.listViewOrders.SelectedItems[0].Tag is AlbumOrderData)
			{
				AlbumOrderData ao = (AlbumOrderData)this.listViewOrders.SelectedItems[0].Tag;
				// Set before the warning, so answering No keeps the dialog open with this index
				// already stored.
				this.m_selectedIndex = this.m_albumOrders.IndexOf(ao);

				// Only non-lab users are warned before opening a sent or paid order.
				if(AlreadySendOrPayed(ao) && !this.m_commonData.IsLabUser)
				{
					String text = ApplicationTexts.Global.Text( 10174 );

					DialogResult result = CultureSupport.ShowMessageBox(
						text,
						ApplicationTexts.Global.Text( 3 ),
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning);

					if (result == DialogResult.No)
						return;
				}
			}
			else
				this.m_selectedIndex = -1;

			this.DialogResult = DialogResult.OK;
		}

		private void listViewOrders_DoubleClick(object sender, System.EventArgs e)
		{
			// In Delete mode OK is hidden, so a double-click does nothing.
			if (this.m_dlgType == OpenAlbumDlgType.Open)
				btnOk_Click(null, null);
		}

		/// <summary>
		/// Lets SearchOrderDlg choose from the shared list, then selects the row whose number
		/// matches exactly and case-sensitively. With no match the selection is unchanged.
		/// </summary>
		private void searchBtn_Click(object sender, System.EventArgs e)
		{
			AlbumMaker.Dialogs.SearchOrderDlg dlg = new  AlbumMaker.Dialogs.SearchOrderDlg(this.m_albumOrders);

			if (dlg.ShowDialog() == DialogResult.Cancel)
				return;

			string orderNumber = dlg.SelectedOrder;

			for (int i = 0; i < listViewOrders.Items.Count; i++)
			{
				AlbumOrderData aod = (AlbumOrderData)listViewOrders.Items[i].Tag;

				if (aod.OrderData.Number == orderNumber)
				{
					// Clears every other selection so only the found row stays selected.
					for (int j = 0; j < listViewOrders.Items.Count; j++)
					{
						listViewOrders.Items[j].Selected = false;
					}
					listViewOrders.Items[i].Selected = true;
					listViewOrders.Items[i].EnsureVisible();
					return;
				}
			}
		}

		private void btnChangeName_Click(object sender, System.EventArgs e)
		{
			// Renaming needs exactly one selected row.
			if (listViewOrders.SelectedItems.Count != 1)
				return;

			ListViewItem lstItem = listViewOrders.SelectedItems[0]; 

			if (lstItem.Tag is AlbumOrderData)
			{
				AlbumOrderData albumOrderData = (AlbumOrderData)lstItem.Tag;

				InputStringDlg inputDlg = new InputStringDlg(ApplicationTexts.Global.Text( 10286 ),"", albumOrderData.OrderData.Description, true, ""); 
				inputDlg.okBtn.Text = ApplicationTexts.Global.Text( 8 ); 
				inputDlg.cancelBtn.Text = ApplicationTexts.Global.Text( 5 ); 
				if (ApplicationTexts.Global.RightToLeft)
				{
					inputDlg.textCtl.RightToLeft = RightToLeft.Yes;
					inputDlg.labelCtl.RightToLeft = RightToLeft.Yes;
					inputDlg.RightToLeft = RightToLeft.Yes;
				}

				inputDlg.Answer = albumOrderData.OrderData.Description;

				if (inputDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// Stores the new description, then rebuilds every cell of the row from the
					// order data.
					AlbumMakerIO.UpdateAlbumDescription(this.m_commonData, albumOrderData, inputDlg.Answer);
					
					string[] test = CreateOrderStrings(albumOrderData, null);
					// Bounded by both counts so a row with fewer subitems can't overflow.
					for (int i = 0; i < test.Length && i < lstItem.SubItems.Count; i++)
					{
						lstItem.SubItems[i].Text = test[i];
					}
				}
				else
				{
					// Cancelling the rename closes only the input box and leaves this dialog open.
					return;
				}
			}
		}

		#region sort functions
		/// <summary>
		/// Orders rows by the sorter's column. For rows tagged with orders it compares typed
		/// values. Status, unknown columns and untagged rows fall back to case-insensitive cell
		/// text.
		/// </summary>
		private class AlbumOrderDataSorter : System.Collections.IComparer
		{
			public int Column
			{
				get{return _column;}
				set{_column = value;}
			}
			/// <summary>
			/// -1 means no column, and then every comparison returns 0.
			/// </summary>
			private int _column = -1;

			public AlbumOrderDataSorter()
			{
			}

			public AlbumOrderDataSorter(int column)
			{
				_column = column;
			}

			public int Compare(object x, object y)
			{
				int rValue = 0;

				if (x is ListViewItem && y is ListViewItem)
				{
					ListViewItem orderX = (ListViewItem)x;
					ListViewItem orderY = (ListViewItem)y;

					// Rows from different lists, or an out-of-range column, compare as equal.
					if (orderX.ListView.Equals(orderY.ListView) && _column >= 0 && _column < orderX.ListView.Columns.Count)
					{
						bool sortSpecial = orderX.Tag is AlbumOrderData && orderY.Tag is AlbumOrderData;

						if (sortSpecial)
						{
							AlbumOrderData a = (AlbumOrderData)orderX.Tag;
							AlbumOrderData b = (AlbumOrderData)orderY.Tag;
							switch(_column)
							{
								case 0://Number
									rValue = 
										string.Compare(a.OrderData.Number, b.OrderData.Number, true, System.Globalization.CultureInfo.InvariantCulture);
									break;

								case 1://Pages
									// Uses Pages.Count, not the MiddlePageCount text shown in that
									// column.
									rValue = 
										a.Pages.Count.CompareTo(b.Pages.Count);
									break;

								case 2://Description
									rValue = 
										string.Compare(a.OrderData.Description, b.OrderData.Description, true, System.Globalization.CultureInfo.InvariantCulture);
									break;

								case 3://Cover
									rValue = 
										string.Compare(a.PhysicalAlbumName, b.PhysicalAlbumName, true, System.Globalization.CultureInfo.InvariantCulture);
									break;

								case 4://Status
									sortSpecial = false;
									break;

								case 5:
									// Compares the CreatedTime values themselves rather than their
									// displayed text.
									rValue = 
										a.OrderData.CreatedTime.CompareTo(b.OrderData.CreatedTime);
									break;

								default:
									sortSpecial = false;
									break;
							}
						}

						if (!sortSpecial)
						{
							try
							{
								rValue = string.Compare(
									orderX.SubItems[_column].Text,
									orderY.SubItems[_column].Text,
									true, System.Globalization.CultureInfo.InvariantCulture);
							}
							catch
							{
								// A missing subitem makes the pair compare equal.
								rValue = 0;
							}
						}

						// Descending flips the sign, e.g. 1 becomes -1.
						if (orderX.ListView.Sorting == SortOrder.Descending)
							rValue *= -1;
					}

				}

				return rValue;
			}

		}

		/// <summary>
		/// A repeat click on the same column toggles the direction. Another column, or the first
		/// click ever, sorts ascending. For example, clicking column 2 twice gives descending on
		/// column 2, and then clicking column 0 gives ascending on column 0.
		/// </summary>
		private static void SortListView(ListView listView, int column)
		{
			if (listView.ListViewItemSorter is AlbumOrderDataSorter)
			{
				AlbumOrderDataSorter sorter = ((AlbumOrderDataSorter)listView.ListViewItemSorter);

				if (sorter.Column == column)
				{
					if (listView.Sorting == SortOrder.Ascending)
						listView.Sorting = SortOrder.Descending;
					else
						listView.Sorting = SortOrder.Ascending;
				}
				else
				{
					sorter.Column = column;
					listView.Sorting = SortOrder.Ascending;
				}
			}
			else
			{
				listView.ListViewItemSorter = new AlbumOrderDataSorter(column);
				listView.Sorting = SortOrder.Ascending;
			}

			// Reorders the rows with the column and direction just set.
			listView.Sort();
		}

		private void listViewOrders_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			SortListView(listViewOrders, e.Column);
		}
		#endregion

	}
}
