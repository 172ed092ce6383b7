using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Edits a plain list of strings: add, change and remove entries.
	/// </summary>
	public partial class ListEditSimpleDlg : Form
	{
		/// <summary>
		/// An empty list; List gives it its entries.
		/// </summary>
		public ListEditSimpleDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
		}

		/// <summary>
		/// Order the entries are shown (and read back) in; None keeps them as given.
		/// </summary>
		public SortOrder Sorting
		{
			get
			{
				return lstItems.Sorting;
			}
			set
			{
				lstItems.Sorting = value;
			}
		}

		/// <summary>
		/// The entries, in the order shown.
		/// </summary>
		public List<string> List
		{
			get
			{
				List<string> list = new List<string>();
				foreach (ListViewItem item in lstItems.Items)
				{
					list.Add(item.Text);
				}
				return list;
			}
			set
			{
				lstItems.Items.Clear();
				if (value != null)
				{
					foreach (string text in value)
					{
						lstItems.Items.Add(text);
					}
				}
				UpdateButtons();
			}
		}

		private void UpdateButtons()
		{
			bool hasText = txtItem.Text.Trim().Length > 0;
			btnAdd.Enabled = hasText;
			btnChange.Enabled = hasText && lstItems.SelectedItems.Count == 1;
			btnRemove.Enabled = lstItems.SelectedItems.Count > 0;
		}

		private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstItems.SelectedItems.Count == 1)
			{
				txtItem.Text = lstItems.SelectedItems[0].Text;
			}
			UpdateButtons();
		}

		private void txtItem_TextChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			lstItems.Items.Add(txtItem.Text.Trim());
			txtItem.Clear();
		}

		private void btnChange_Click(object sender, EventArgs e)
		{
			lstItems.SelectedItems[0].Text = txtItem.Text.Trim();
			if (lstItems.Sorting != SortOrder.None)
			{
				lstItems.Sort();
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in new ArrayList(lstItems.SelectedItems))
			{
				lstItems.Items.Remove(item);
			}
			UpdateButtons();
		}
	}
}
