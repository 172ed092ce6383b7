using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Finds an order of a list by a part of its number, description, comment or customer number.
	/// </summary>
	public partial class SearchOrderDlg : Form
	{
		private ArrayList m_albumOrders;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public SearchOrderDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Searches albumOrders (AlbumOrderData items).
		/// </summary>
		public SearchOrderDlg(ArrayList albumOrders)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
			m_albumOrders = albumOrders;
			btnOK.Enabled = false;
		}

		/// <summary>
		/// Number of the order chosen.
		/// </summary>
		public string SelectedOrder
		{
			get { return (lvResults.SelectedItems.Count > 0) ? lvResults.SelectedItems[0].Text : string.Empty; }
		}

		/// <summary>
		/// True when text is part of value, whatever the case.
		/// </summary>
		private static bool Contains(string value, string text)
		{
			return !string.IsNullOrEmpty(value) && CultureInfo.InvariantCulture.CompareInfo.IndexOf(value, text, CompareOptions.IgnoreCase) >= 0;
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			string text = txtSearch.Text.Trim();
			lvResults.Items.Clear();
			foreach (AlbumOrderData albumOrder in m_albumOrders)
			{
				OrderData order = albumOrder.OrderData;
				if (Contains(order.Number, text) || Contains(order.Description, text) || Contains(order.Comment, text) || Contains(order.CustomerNumber, text))
				{
					lvResults.Items.Add(new ListViewItem(new string[] { order.Number, order.Description }));
				}
			}
			if (lvResults.Items.Count > 0)
			{
				lvResults.Items[0].Selected = true;
			}
		}

		private void lvResults_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = (lvResults.SelectedItems.Count > 0);
		}

		private void lvResults_DoubleClick(object sender, EventArgs e)
		{
			if (lvResults.SelectedItems.Count > 0)
			{
				DialogResult = DialogResult.OK;
			}
		}
	}
}
