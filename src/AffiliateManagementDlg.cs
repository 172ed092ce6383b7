using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Windows.Forms;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// The affiliate (customer) management: the lab's customers with their groups, and the
	/// customer versions made for them, which are created, deleted, set up and published through
	/// the callbacks the caller hands in. The lists handed in are not changed; the versions shown
	/// follow the creates and deletes made here.
	/// </summary>
	public partial class AffiliateManagementDlg : VersionManagementBaseDlg
	{
		private List<CustomerData> m_customers = null;
		private Dictionary<long, string> m_groups = null;
		private List<CustomerVersionConfig> m_versions = null;

		public AffiliateManagementDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			SetRightToLeft(this);
			SetItems(new List<CustomerVersionConfig>());
		}

		/// <summary>Language the versions' names are shown in.</summary>
		public string DisplayLang
		{
			get { return m_displayLang; }
			set
			{
				m_displayLang = value;
				SetItems(m_items);
			}
		}

		/// <summary>The lab's customers (may be null).</summary>
		public List<CustomerData> Customes
		{
			get { return m_customers; }
			set
			{
				m_customers = value;
				ShowCustomers();
			}
		}

		/// <summary>Name of the group of each customer, by customer id (may be null).</summary>
		public Dictionary<long, string> Groups
		{
			get { return m_groups; }
			set
			{
				m_groups = value;
				ShowCustomers();
			}
		}

		/// <summary>The customer versions; the list handed in is shown, and not changed.</summary>
		public List<CustomerVersionConfig> Versions
		{
			get { return m_versions; }
			set
			{
				m_versions = value;
				SetItems((value != null) ? new List<CustomerVersionConfig>(value) : new List<CustomerVersionConfig>());
			}
		}

		/// <summary>The lab's skins.</summary>
		public List<SkinConfig> Skins { get; set; }

		/// <summary>The lab's configurations.</summary>
		public List<ConfigurationConfig> Configs { get; set; }

		/// <summary>The lab's database.</summary>
		public OdbcConnection Connection { get; set; }

		/// <summary>The lab's configuration (languages of the version dialogs).</summary>
		public CommonConfigData ConfigData
		{
			get { return m_configData; }
			set { m_configData = value; }
		}

		/// <summary>Creates a version among the versions given; null when none was made.</summary>
		public Func<List<CustomerVersionConfig>, CustomerVersionConfig> AddNewCustomerVersion { get; set; }

		/// <summary>Deletes a version; true when done.</summary>
		public Func<CustomerVersionConfig, bool> DeleteCustomerVersion { get; set; }

		/// <summary>Opens the settings of a version.</summary>
		public Func<CustomerVersionConfig, bool> CustomerVersionConfig { get; set; }

		/// <summary>Passed to the setup and publishing callbacks: keep the published files' history.</summary>
		public bool SaveHistory { get; set; }

		/// <summary>Passed to the setup and publishing callbacks: check that the folders are shared.</summary>
		public bool CheckFolderSharing { get; set; }

		/// <summary>Makes a version's setup (version, check folder sharing, save history).</summary>
		public Func<CustomerVersionConfig, bool, bool, bool> CreateCustomerVersionSetup { get; set; }

		/// <summary>Makes a version's software update package.</summary>
		public Func<CustomerVersionConfig, bool, bool, bool> CreateCustomerVersionSoftwareUpdate { get; set; }

		/// <summary>Publishes a version's full content update.</summary>
		public Func<CustomerVersionConfig, bool, bool, bool> PublishCustomerVersionFullUpdate { get; set; }

		/// <summary>Publishes a version's new content.</summary>
		public Func<CustomerVersionConfig, bool, bool, bool> PublishCustomerVersionNewContent { get; set; }

		/// <summary>Publishes the prices for a version.</summary>
		public Action<CustomerVersionConfig> PublishPriceUpdate { get; set; }

		private CustomerVersionConfig SelectedVersion
		{
			get { return (lstItems.SelectedIndex >= 0) ? (CustomerVersionConfig)m_items[lstItems.SelectedIndex] : null; }
		}

		private void ShowCustomers()
		{
			lvCustomers.Items.Clear();
			if (m_customers == null)
			{
				return;
			}
			foreach (CustomerData customer in m_customers)
			{
				string group;
				if (m_groups == null || !m_groups.TryGetValue(customer.ID, out group))
				{
					group = string.Empty;
				}
				lvCustomers.Items.Add(new ListViewItem(new string[] { customer.Number, customer.Company, group }));
			}
		}

		/// <summary>
		/// The version's buttons need a selected version, Delete a version to delete.
		/// </summary>
		protected override void OnSelectionChanged()
		{
			bool selected = lstItems.SelectedIndex >= 0;
			btnSettings.Enabled = btnSetup.Enabled = btnSoftwareUpdate.Enabled = btnFullUpdate.Enabled = btnNewContent.Enabled = btnPrices.Enabled = selected;
			btnDelete.Enabled = lstItems.Items.Count > 0;
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			CustomerVersionConfig version = (AddNewCustomerVersion != null) ? AddNewCustomerVersion((List<CustomerVersionConfig>)m_items) : null;
			if (version != null)
			{
				m_items.Add(version);
				SetItems(m_items);
				lstItems.SelectedIndex = m_items.Count - 1;
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			CustomerVersionDeleteDlg dlg = new CustomerVersionDeleteDlg((List<CustomerVersionConfig>)m_items, m_configData);
			if (dlg.ShowDialog(this) == DialogResult.OK && DeleteCustomerVersion != null)
			{
				foreach (CustomerVersionConfig version in dlg.SelectedVersionConfigs)
				{
					if (DeleteCustomerVersion(version))
					{
						m_items.Remove(version);
					}
				}
				SetItems(m_items);
			}
			dlg.Dispose();
		}

		private void btnSettings_Click(object sender, EventArgs e)
		{
			if (CustomerVersionConfig != null && CustomerVersionConfig(SelectedVersion))
			{
				// The name may have changed.
				int index = lstItems.SelectedIndex;
				SetItems(m_items);
				lstItems.SelectedIndex = index;
			}
		}

		private void Publish(Func<CustomerVersionConfig, bool, bool, bool> publish)
		{
			if (publish != null)
			{
				publish(SelectedVersion, CheckFolderSharing, SaveHistory);
			}
		}

		private void btnSetup_Click(object sender, EventArgs e)
		{
			Publish(CreateCustomerVersionSetup);
		}

		private void btnSoftwareUpdate_Click(object sender, EventArgs e)
		{
			Publish(CreateCustomerVersionSoftwareUpdate);
		}

		private void btnFullUpdate_Click(object sender, EventArgs e)
		{
			Publish(PublishCustomerVersionFullUpdate);
		}

		private void btnNewContent_Click(object sender, EventArgs e)
		{
			Publish(PublishCustomerVersionNewContent);
		}

		private void btnPrices_Click(object sender, EventArgs e)
		{
			if (PublishPriceUpdate != null)
			{
				PublishPriceUpdate(SelectedVersion);
			}
		}
	}
}
