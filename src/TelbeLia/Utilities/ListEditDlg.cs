using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Edits a list of names kept in a StringDictionary: the user adds, renames and removes names,
	/// and the dictionary records which keys are new and which are deleted.
	/// </summary>
	public partial class ListEditDlg : Form
	{
		/// <summary>
		/// Names by key: the key is a name as it was before editing, the value the name after
		/// editing. Keys added in the dialog are marked as new (their value is the new name), and
		/// removed keys are marked as deleted but kept, so the owner can still see them.
		/// </summary>
		public class StringDictionary : Dictionary<string, string>
		{
			protected List<string> m_newKeys = new List<string>();
			protected List<string> m_deletedKeys = new List<string>();

			/// <summary>
			/// The key was added by the user.
			/// </summary>
			public bool KeyMarkedAsNew(string key)
			{
				return m_newKeys.Contains(key);
			}

			/// <summary>
			/// The key was removed by the user.
			/// </summary>
			public bool KeyMarkedAsDeleted(string key)
			{
				return m_deletedKeys.Contains(key);
			}

			/// <summary>
			/// Adds value under a new key of its own, marked as new, and returns that key.
			/// </summary>
			public string AddNew(string value)
			{
				string key;
				int number = m_newKeys.Count;
				do
				{
					key = "#new" + number++;
				}
				while (ContainsKey(key));
				Add(key, value);
				m_newKeys.Add(key);
				return key;
			}

			/// <summary>
			/// Marks key as deleted. A key that was itself added as new is simply dropped.
			/// </summary>
			public void MarkAsDeleted(string key)
			{
				if (m_newKeys.Remove(key))
				{
					Remove(key);
				}
				else if (ContainsKey(key) && !m_deletedKeys.Contains(key))
				{
					m_deletedKeys.Add(key);
				}
			}

			/// <summary>
			/// Enumerates the entries as DictionaryEntry items, the way the owners of the
			/// dictionary read them.
			/// </summary>
			public new IDictionaryEnumerator GetEnumerator()
			{
				return ((IDictionary)this).GetEnumerator();
			}
		}

		protected StringDictionary m_dictionary = new StringDictionary();

		/// <summary>
		/// An empty list; Dictionary gives it its names.
		/// </summary>
		public ListEditDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
		}

		/// <summary>
		/// The names edited; changed in place while the dialog is open.
		/// </summary>
		public StringDictionary Dictionary
		{
			get
			{
				return m_dictionary;
			}
			set
			{
				m_dictionary = value;
				FillList();
			}
		}

		// One row a name that is not deleted; a row's tag is its key.
		private void FillList()
		{
			lstItems.Items.Clear();
			foreach (DictionaryEntry entry in m_dictionary)
			{
				if (!m_dictionary.KeyMarkedAsDeleted((string)entry.Key))
				{
					lstItems.Items.Add(new ListViewItem((string)entry.Value) { Tag = entry.Key });
				}
			}
			UpdateButtons();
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
			string value = txtItem.Text.Trim();
			lstItems.Items.Add(new ListViewItem(value) { Tag = m_dictionary.AddNew(value) });
			txtItem.Clear();
		}

		private void btnChange_Click(object sender, EventArgs e)
		{
			ListViewItem item = lstItems.SelectedItems[0];
			item.Text = txtItem.Text.Trim();
			m_dictionary[(string)item.Tag] = item.Text;
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in new ArrayList(lstItems.SelectedItems))
			{
				m_dictionary.MarkAsDeleted((string)item.Tag);
				lstItems.Items.Remove(item);
			}
			UpdateButtons();
		}
	}
}
