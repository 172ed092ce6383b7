using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

using AlbumMaker.Utils;

namespace AlbumMaker
{
	/// <summary>
	/// The base of the lab's dialogs over skins, configurations and customer versions (folders
	/// with a Config.dat): a prompt, a list and OK/Cancel. The list shows either the items handed
	/// in, by their names in the display language, or the languages of the item being edited,
	/// whose names in each language are edited in a text box of the derived dialog.
	/// </summary>
	public partial class VersionManagementBaseDlg : Form
	{
		protected CommonConfigData m_configData = null;
		/// <summary>Language the items' names are shown in: the lab user's language.</summary>
		protected string m_displayLang = AlbumMakerLocalConfig.Lang;
		protected IList m_items = null;

		private string m_namesFile = null;
		private TextBox m_nameBox = null;
		private List<string> m_langs = new List<string>();
		private List<string> m_names = new List<string>();

		/// <summary>
		/// Builds the controls only.
		/// </summary>
		public VersionManagementBaseDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lays form out right to left when the interface language is written so.
		/// </summary>
		public static void SetRightToLeft(Form form)
		{
			GeneralUtils.SetRightToLeft(form);
		}

		/// <summary>
		/// Shows items (skins, configurations or customer versions) by name, the first selected.
		/// </summary>
		protected void SetItems(IList items)
		{
			m_items = items;
			lstItems.Items.Clear();
			foreach (object item in items)
			{
				lstItems.Items.Add(GetItemName(item));
			}
			if (lstItems.Items.Count > 0 && lstItems.SelectionMode == SelectionMode.One)
			{
				lstItems.SelectedIndex = 0;
			}
			OnSelectionChanged();
		}

		/// <summary>
		/// The items selected in the list, in list order.
		/// </summary>
		protected List<T> GetSelectedItems<T>()
		{
			List<T> selected = new List<T>();
			foreach (int index in lstItems.SelectedIndices)
			{
				selected.Add((T)m_items[index]);
			}
			return selected;
		}

		/// <summary>
		/// The name of a skin, configuration or customer version in the display language.
		/// </summary>
		protected string GetItemName(object item)
		{
			if (item is SkinConfig)
			{
				return ((SkinConfig)item).GetName(m_displayLang);
			}
			if (item is ConfigurationConfig)
			{
				return ((ConfigurationConfig)item).GetName(m_displayLang);
			}
			if (item is CustomerVersionConfig)
			{
				return ((CustomerVersionConfig)item).GetName(m_displayLang);
			}
			return Convert.ToString(item);
		}

		/// <summary>
		/// Lists the languages (the folders of the language folder) for editing the names
		/// (NAME_&lt;language&gt;) of configFile's item in nameBox; SaveNames writes them.
		/// </summary>
		protected void EditNames(string configFile, TextBox nameBox)
		{
			m_namesFile = configFile;
			m_nameBox = nameBox;
			if (m_configData != null && Directory.Exists(m_configData.LangFolder))
			{
				foreach (string folder in Directory.GetDirectories(m_configData.LangFolder))
				{
					m_langs.Add(Path.GetFileName(folder));
				}
			}
			if (m_langs.Count == 0)
			{
				m_langs.Add(m_displayLang);
			}
			lstItems.Items.Clear();
			foreach (string lang in m_langs)
			{
				m_names.Add(ConfigurationConfig.GetName(configFile, lang, string.Empty));
				lstItems.Items.Add(lang);
			}
			m_nameBox.TextChanged += new EventHandler(OnNameChanged);
			lstItems.SelectedIndex = Math.Max(0, m_langs.IndexOf(m_displayLang));
		}

		/// <summary>
		/// Writes the names edited to the file given to EditNames; an empty name falls back to the
		/// item's default name.
		/// </summary>
		protected void SaveNames()
		{
			for (int i = 0; i < m_langs.Count; i++)
			{
				Win32Api.WritePrivateProfileString(ConfigurationConfig.SECTION, "NAME_" + m_langs[i], m_names[i].Trim(), m_namesFile);
			}
		}

		/// <summary>
		/// OK needs a selection, unless the list shows the languages of names being edited.
		/// </summary>
		protected virtual void OnSelectionChanged()
		{
			if (m_nameBox != null)
			{
				if (lstItems.SelectedIndex >= 0)
				{
					m_nameBox.Text = m_names[lstItems.SelectedIndex];
				}
			}
			else
			{
				btnOK.Enabled = lstItems.SelectedIndices.Count > 0;
			}
		}

		private void OnNameChanged(object sender, EventArgs e)
		{
			if (lstItems.SelectedIndex >= 0)
			{
				m_names[lstItems.SelectedIndex] = m_nameBox.Text;
			}
		}

		private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectionChanged();
		}
	}
}
