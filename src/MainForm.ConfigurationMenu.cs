/*
 * Builds the Configuration menu and handles the commands behind it. Each time the menu pops up, it
 * reads the explanation-screen toggles from the profile INI file. For lab users it also rebuilds
 * the skin, configuration and customer-version submenus by scanning folders for a loadable
 * Config.dat, and attaches click handlers that open edit, clone or delete dialogs. When an
 * affiliate module is present, it prepares m_affiliateManagementDlg with customers, price groups,
 * the loaded lists and delegates back into this form, and miConfigCustomers_Click then shows that
 * dialog. The other handlers build a flash preview executable, publish a versioned price file,
 * edit shipment methods, prices and lab properties, and zip the current order folder as a backup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

using TelbeLia.Utilities;
using TelbeLia.HaspUtil;
using TelbeLia.Database;
using TelbeLia.Objects;
using TelbeLia.Files;


namespace AlbumMaker
{
    #region MainForm

    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Creates a customer version from the existing list and the global config data, then lets
        /// the user edit it in CustomerVersionConfigDlg. The result is the new config only if the
        /// dialog ends with OK. On any other result the new ConfigFolder is deleted and null is
        /// returned. Null is also returned, after an error box, when CreateCustomerVersion itself
        /// returns null. The Create menu item calls this method, and the affiliate dialog receives
        /// it as a delegate.
        /// </summary>
        CustomerVersionConfig AddNewCustomerVersion(List<CustomerVersionConfig> versions)
        {
            CustomerVersionConfig customerVersionConfig = null;

            // The assignment inside the condition keeps the created object; a null result means
            // creation failed and control goes to the error box in the else branch.
            if ((customerVersionConfig = CustomerVersionConfig.CreateCustomerVersion(versions, m_commonData.ConfigData)) != null)
            {
                // The program-wide currency is copied in before the dialog opens, so a new version
                // starts with the same currency as the main configuration.
                customerVersionConfig.Currency = m_commonData.ConfigData.Currency;

                // The last argument tells the dialog whether the Hasp object reports the
                // eCustomerVersion module.
                CustomerVersionConfigDlg customerVersionConfigDlg = new CustomerVersionConfigDlg(
                        m_commonData.DataBase,
                        m_commonData.ConfigData,
                        customerVersionConfig,
                        m_commonData.Hasp.HasModule(ProgramModule.eCustomerVersion)
                        );

                // Cancel, closing the window or any result other than OK discards the version that
                // was just created on disk.
                if (customerVersionConfigDlg.ShowDialog() != DialogResult.OK)
                {
                    try
                    {
                        // Errors from the recursive delete are swallowed. If the folder cannot be
                        // removed it stays on disk, but the method still returns null.
                        Directory.Delete(customerVersionConfig.ConfigFolder, true);
                    }
                    catch
                    {
                    }

                    // Callers treat null as nothing added; the Create menu handler ignores the
                    // return value, and the new version shows up when the menu is next opened.
                    customerVersionConfig = null;
                }
            }
            else
            {
                MessageBox.Show(
                            ApplicationTexts.Global.Text(56037),
                            ApplicationTexts.Global.Text(56038),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            }

            return customerVersionConfig;
        }

        /// <summary>
        /// Removes the version's ConfigFolder with all of its content. It returns true in every
        /// case, including when Directory.Delete throws, because the catch swallows the exception.
        /// </summary>
        bool DeleteCustomerVersion(CustomerVersionConfig version)
        {
            try
            {
                Directory.Delete(version.ConfigFolder, true);
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Deletes the versions in list order. A failure on one entry does not stop the loop,
        /// because DeleteCustomerVersion catches its own exceptions.
        /// </summary>
        void DeleteCustomerVersions(List<CustomerVersionConfig> versions)
        {
            for (int i = 0; i < versions.Count; i++)
            {
                DeleteCustomerVersion(versions[i]);
            }
        }

        /// <summary>
        /// Runs every time the Configuration menu opens and rebuilds its submenus from disk. Skins,
        /// configurations or versions added or deleted since the last opening therefore appear
        /// without a restart. For lab users with an affiliate module, it also replaces
        /// m_affiliateManagementDlg on each opening.
        /// </summary>
        private void miConfiguration_Popup(object sender, System.EventArgs e)
        {
            // When the menu is disabled or hidden, nothing is refreshed and the affiliate dialog
            // is not created.
            if(miConfiguration.Enabled && miConfiguration.Visible)
            {
                if (!m_commonData.IsLabUser)
                {
                    if (m_commonData.LocalConfig.DisplayCreateExplanationScreen)
                    {
                        if (miDisplayCreateExplanationScreen.Visible)
                        {
                            // GetPrivateProfileInt returns the default 1 when the DISPLAY key is
                            // missing, so a missing key shows as checked. Any stored value other
                            // than 1, for example 0 or 2, shows as unchecked.
                            miDisplayCreateExplanationScreen.Checked = (Win32Api.GetPrivateProfileInt("DISPLAY", "EXPLANATION_SCREEN_CREATE", 1, Profile) == 1) ? true : false;
                        }

                        if (miDisplayOrderExplanationScreen.Visible)
                        {
                            // Same rule as the create screen: a missing key or the value 1 means
                            // checked.
                            miDisplayOrderExplanationScreen.Checked = (Win32Api.GetPrivateProfileInt("DISPLAY", "EXPLANATION_SCREEN_ORDER", 1, Profile) == 1) ? true : false;
                        }
                    }
                }

                // skins stays null for non-lab users. It is only handed to the affiliate dialog
                // inside a lab-user branch, where it has been filled.
                List<SkinConfig> skins = null;
                // Clearing before rebuilding keeps items from piling up across popups; non-lab
                // users end up with an empty skins submenu.
                miConfigSkins.MenuItems.Clear();

                if (m_commonData.IsLabUser)
                {
                    skins = new List<SkinConfig>();

                    // Only the immediate subfolders of SkinsFolder are examined; deeper folders
                    // are not searched.
                    string[] folders = Directory.GetDirectories(m_commonData.ConfigData.SkinsFolder);

                    foreach (string folder in folders)
                    {
                        // A subfolder counts as a skin only if it contains Config.dat and Load
                        // returns true; any other folder is skipped without a message.
                        string configFile = Path.Combine(folder, "Config.dat");

                        if (File.Exists(configFile))
                        {
                            SkinConfig skin = new SkinConfig();

                            if (skin.Load(configFile))
                            {
                                skins.Add(skin);

                                MenuItem menuItem = new MenuItem();

                                menuItem.Text = ConfigUtil.GetLangName(skin, m_commonData.Lang);
                                // The skin is stored in Tag so that the handler reads its target
                                // from the clicked item instead of from a captured loop variable.
                                menuItem.Tag = skin;
                                // Every skin item gets its own copy of this handler; it checks the
                                // sender type and the Tag type before opening the editor.
                                menuItem.Click += new System.EventHandler(
                                                    (obj, eA) => 
                                                    {
                                                        if (obj is MenuItem)
                                                        {
                                                            MenuItem item = obj as MenuItem;

                                                            if (item.Tag != null && item.Tag is SkinConfig)
                                                            {
                                                                SkinConfigDlg dlg = new SkinConfigDlg(m_commonData.ConfigData, item.Tag as SkinConfig);
                                                                // The dialog result is ignored here. The menu text
                                                                // is refreshed only on the next popup, after the
                                                                // skin is reloaded from its Config.dat.
                                                                dlg.ShowDialog();
                                                            }
                                                        }
                                                    }
                                                    );

                                miConfigSkins.MenuItems.Add(menuItem);
                            }
                        }
                    }

                    // The separator and the Create and Delete items are added only when at least
                    // one skin loaded. With zero skins the submenu stays empty, and since Create
                    // works by cloning a selected skin, there would be nothing to clone.
                    if (skins.Count > 0)
                    {
                        miConfigSkins.MenuItems.Add("-");

                        MenuItem menuItemCreate = new MenuItem(ApplicationTexts.Global.Text(56039));

                        // Tag holds the same list instance that is later handed to the affiliate
                        // dialog. Skins created or deleted through these items are not added to or
                        // removed from this list; it is rebuilt on the next popup.
                        menuItemCreate.Tag = skins;
                        menuItemCreate.Click += new System.EventHandler(
                                            (obj, eA) =>
                                            {
                                                if (obj is MenuItem)
                                                {
                                                    MenuItem item = obj as MenuItem;

                                                    if (item.Tag != null && item.Tag is List<SkinConfig>)
                                                    {
                                                        SkinSelectDlg selectSkinDlg = new SkinSelectDlg(item.Tag as List<SkinConfig>, m_commonData.ConfigData);

                                                        if (selectSkinDlg.ShowDialog() == DialogResult.OK)
                                                        {
                                                            SkinConfig skin = null;

                                                            // CloneSkin receives the selected skin, the full
                                                            // list from the select dialog and the config data. A
                                                            // null result means the copy could not be made and
                                                            // leads to the error box below.
                                                            if ((skin = SkinConfig.CloneSkin(selectSkinDlg.SelectedSkin, selectSkinDlg.Skins, m_commonData.ConfigData)) != null)
                                                            {
                                                                // Yes opens the editor on the new copy right away;
                                                                // No keeps the copy exactly as cloned.
                                                                if (MessageBox.Show(ApplicationTexts.Global.Text(56040),
                                                                        ApplicationTexts.Global.Text(56041),
                                                                        MessageBoxButtons.YesNo,
                                                                        MessageBoxIcon.Question) == DialogResult.Yes)
                                                                {
                                                                    SkinConfigDlg dlg = new SkinConfigDlg(m_commonData.ConfigData, skin);
                                                                    dlg.ShowDialog();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                MessageBox.Show(
                                                                    ApplicationTexts.Global.Text(56042),
                                                                    ApplicationTexts.Global.Text(56041),
                                                                    MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Error);
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                            );


                        miConfigSkins.MenuItems.Add(menuItemCreate);

                        // The Delete item shares the skins list through Tag in the same way as
                        // Create.
                        MenuItem menuItemDelete = new MenuItem(ApplicationTexts.Global.Text(56043));

                        menuItemDelete.Tag = skins;
                        menuItemDelete.Click += new System.EventHandler(
                                                (obj, eA) =>
                                                {
                                                    if (obj is MenuItem)
                                                    {
                                                        MenuItem item = obj as MenuItem;

                                                        if (item.Tag != null && item.Tag is List<SkinConfig>)
                                                        {
                                                            SkinDeleteDlg deleteDlg = new SkinDeleteDlg(item.Tag as List<SkinConfig>, m_commonData.ConfigData);

                                                            if (deleteDlg.ShowDialog() == DialogResult.OK)
                                                            {
                                                                // Each selected skin folder is removed recursively.
                                                                // Errors are swallowed per folder, so the loop goes
                                                                // on with the rest of the selection.
                                                                for (int i = 0; i < deleteDlg.SelectedSkins.Count; i++)
                                                                {
                                                                    try
                                                                    {
                                                                        Directory.Delete(deleteDlg.SelectedSkins[i].ConfigFolder, true);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                );

                        miConfigSkins.MenuItems.Add(menuItemDelete);
                    }
                }

                // Configurations follow the same pattern as skins, reading from ConfigsFolder: one
                // item per loadable Config.dat, then Create and Delete items when at least one
                // loaded.
                List<ConfigurationConfig> configs = null;
                miConfigConfigs.MenuItems.Clear();

                if (m_commonData.IsLabUser)
                {
                    configs = new List<ConfigurationConfig>();

                    string[] folders = Directory.GetDirectories(m_commonData.ConfigData.ConfigsFolder);

                    foreach (string folder in folders)
                    {
                        // As with skins, a subfolder is listed only when Config.dat exists in it
                        // and loads.
                        string configFile = Path.Combine(folder, "Config.dat");

                        if (File.Exists(configFile))
                        {
                            ConfigurationConfig config = new ConfigurationConfig();

                            if (config.Load(configFile))
                            {
                                configs.Add(config);

                                MenuItem menuItem = new MenuItem();

                                menuItem.Text = ConfigUtil.GetLangName(config, m_commonData.Lang);
                                // Tag carries the configuration so the shared handler body can
                                // open the right one.
                                menuItem.Tag = config;
                                menuItem.Click += new System.EventHandler(
                                                    (obj, eA) =>
                                                    {
                                                        if (obj is MenuItem)
                                                        {
                                                            MenuItem item = obj as MenuItem;

                                                            if (item.Tag != null && item.Tag is ConfigurationConfig)
                                                            {
                                                                ConfigurationConfigDlg dlg = new ConfigurationConfigDlg(m_commonData.ConfigData, item.Tag as ConfigurationConfig);
                                                                dlg.ShowDialog();
                                                            }
                                                        }
                                                    }
                                                    );

                                miConfigConfigs.MenuItems.Add(menuItem);
                            }
                        }
                    }

                    // With zero loaded configurations no Create or Delete entry is offered,
                    // because Create clones an existing configuration.
                    if (configs.Count > 0)
                    {
                        miConfigConfigs.MenuItems.Add("-");

                        MenuItem menuItemCreate = new MenuItem(ApplicationTexts.Global.Text(60473));

                        menuItemCreate.Tag = configs;
                        menuItemCreate.Click += new System.EventHandler(
                                                (obj, eA) =>
                                                {
                                                    if (obj is MenuItem)
                                                    {
                                                        MenuItem item = obj as MenuItem;

                                                        if (item.Tag != null && item.Tag is List<ConfigurationConfig>)
                                                        {
                                                            ConfigurationSelectDlg selectConfigurationDlg = new ConfigurationSelectDlg(item.Tag as List<ConfigurationConfig>, m_commonData.ConfigData);

                                                            if (selectConfigurationDlg.ShowDialog() == DialogResult.OK)
                                                            {
                                                                ConfigurationConfig configuration = null;

                                                                // A null return from CloneConfiguration means the
                                                                // copy failed and shows the error box; otherwise the
                                                                // user may open the copy in the editor.
                                                                if ((configuration = ConfigurationConfig.CloneConfiguration(selectConfigurationDlg.SelectedConfig, selectConfigurationDlg.Configs, m_commonData.ConfigData)) != null)
                                                                {
                                                                    if (MessageBox.Show(ApplicationTexts.Global.Text(56044),
                                                                            ApplicationTexts.Global.Text(56045),
                                                                            MessageBoxButtons.YesNo,
                                                                            MessageBoxIcon.Question) == DialogResult.Yes)
                                                                    {
                                                                        ConfigurationConfigDlg dlg = new ConfigurationConfigDlg(m_commonData.ConfigData, configuration);
                                                                        dlg.ShowDialog();
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    MessageBox.Show(
                                                                        ApplicationTexts.Global.Text(56046),
                                                                        ApplicationTexts.Global.Text(56045),
                                                                        MessageBoxButtons.OK,
                                                                        MessageBoxIcon.Error);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                );

                        miConfigConfigs.MenuItems.Add(menuItemCreate);

                        MenuItem menuItemDelete = new MenuItem(ApplicationTexts.Global.Text(56047));

                        menuItemDelete.Tag = configs;
                        menuItemDelete.Click += new System.EventHandler(
                                                (obj, eA) =>
                                                {
                                                    if (obj is MenuItem)
                                                    {
                                                        MenuItem item = obj as MenuItem;

                                                        if (item.Tag != null && item.Tag is List<ConfigurationConfig>)
                                                        {
                                                            ConfigurationDeleteDlg deleteConfigDlg = new ConfigurationDeleteDlg(item.Tag as List<ConfigurationConfig>, m_commonData.ConfigData);

                                                            if (deleteConfigDlg.ShowDialog() == DialogResult.OK)
                                                            {
                                                                // Each selected entry's ConfigurationFolder is
                                                                // deleted recursively; failures are swallowed and
                                                                // the loop continues.
                                                                for (int i = 0; i < deleteConfigDlg.SelectedConfigs.Count; i++)
                                                                {
                                                                    try
                                                                    {
                                                                        Directory.Delete(deleteConfigDlg.SelectedConfigs[i].ConfigurationFolder, true);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                );

                        miConfigConfigs.MenuItems.Add(menuItemDelete);
                    }
                }

                // Customer versions are loaded for every lab user, whichever submenu shows them.
                // The list feeds the customer-version submenu without affiliate modules, and the
                // affiliate dialog with them.
                List<CustomerVersionConfig> versions = null;

                if (m_commonData.IsLabUser)
                {
                    versions = new List<CustomerVersionConfig>();

                    string[] folders = Directory.GetDirectories(m_commonData.ConfigData.VersionsFolder);

                    foreach (string folder in folders)
                    {
                        // A subfolder of VersionsFolder counts as a version only when its
                        // Config.dat exists and loads.
                        string configFile = Path.Combine(folder, "Config.dat");

                        if (File.Exists(configFile))
                        {
                            CustomerVersionConfig version = new CustomerVersionConfig();

                            if (version.Load(configFile))
                            {
                                versions.Add(version);
                            }
                        }
                    }
                }

                // Cleared for every user; non-lab users and users with an affiliate module get an
                // empty customer-versions submenu.
                miConfigCustomerVersions.MenuItems.Clear();

                // The submenu is filled only when neither affiliate module is present. The
                // condition below is the exact complement for lab users, so a lab user gets either
                // this submenu or the affiliate dialog, never both.
                if (m_commonData.IsLabUser &&
                        (!m_commonData.Hasp.HasModule(ProgramModule.eAffiliateManagement) && !m_commonData.Hasp.HasModule(ProgramModule.eAffiliateNetwork)))
                {
                    // versions is non-null here because the IsLabUser check above created it. Each
                    // entry becomes a submenu item built by CreateCustomerVersionMenuItem and
                    // extended by AddCustomerVersionConfigMenuItems.
                    for (int i = 0; i < versions.Count; i++)
                    {
                        miConfigCustomerVersions.MenuItems.Add(AddCustomerVersionConfigMenuItems(CreateCustomerVersionMenuItem(versions[i]), versions[i]));
                    }

                    // Unlike skins and configurations, the separator, Create and Delete are added
                    // even with zero versions. The first version can be created from here, since
                    // AddNewCustomerVersion builds one rather than cloning one.
                    miConfigCustomerVersions.MenuItems.Add("-");

                    MenuItem menuItemCreate = new MenuItem(ApplicationTexts.Global.Text(56048));

                    menuItemCreate.Tag = versions;
                    menuItemCreate.Click += new System.EventHandler(
                                        (obj, eA) =>
                                        {
                                            if (obj is MenuItem)
                                            {
                                                MenuItem item = obj as MenuItem;

                                                if (item.Tag != null && item.Tag is List<CustomerVersionConfig>)
                                                {
                                                    // The returned config is ignored; the new version
                                                    // appears as a menu item on the next popup.
                                                    AddNewCustomerVersion(item.Tag as List<CustomerVersionConfig>);
                                                }
                                            }
                                        }
                                        );

                    miConfigCustomerVersions.MenuItems.Add(menuItemCreate);

                    MenuItem menuItemDelete = new MenuItem(ApplicationTexts.Global.Text(60329));

                    menuItemDelete.Tag = versions;
                    menuItemDelete.Click += new System.EventHandler(
                                        (obj, eA) =>
                                        {
                                            if (obj is MenuItem)
                                            {
                                                MenuItem item = obj as MenuItem;

                                                if (item.Tag != null && item.Tag is List<CustomerVersionConfig>)
                                                {
                                                    CustomerVersionDeleteDlg customerVersionDeleteDlg = new CustomerVersionDeleteDlg(item.Tag as List<CustomerVersionConfig>, m_commonData.ConfigData);

                                                    if (customerVersionDeleteDlg.ShowDialog() == DialogResult.OK)
                                                    {
                                                        // An OK result with a null or empty selection
                                                        // deletes nothing.
                                                        if (customerVersionDeleteDlg.SelectedVersionConfigs != null &&
                                                                customerVersionDeleteDlg.SelectedVersionConfigs.Count > 0)
                                                        {
                                                            DeleteCustomerVersions(
                                                                customerVersionDeleteDlg.SelectedVersionConfigs
                                                                );
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        );

                    miConfigCustomerVersions.MenuItems.Add(menuItemDelete);
                }

                // Both stay null unless the affiliate branch below runs.
                List<CustomerData> customers = null;
                Dictionary<long, string> groups = null;

                // This branch runs only for lab users holding at least one affiliate module.
                if (m_commonData.IsLabUser &&
                        (m_commonData.Hasp.HasModule(ProgramModule.eAffiliateManagement) || m_commonData.Hasp.HasModule(ProgramModule.eAffiliateNetwork)))
                {
                    // A new dialog instance is created on each popup and replaces the previous
                    // one, so miConfigCustomers_Click always shows one filled from the latest
                    // scan.
                    m_affiliateManagementDlg = new AffiliateManagementDlg();

                    System.Collections.ArrayList customerRows = new System.Collections.ArrayList();
                    // ReadCustomers fills the untyped ArrayList, which is then converted to a
                    // typed list.
                    new DBContact(m_commonData.DataBase.Handle).ReadCustomers(customerRows);
                    // ArrayList.ToArray(typeof(CustomerData)) throws InvalidCastException if any
                    // element is not a CustomerData.
                    customers = new List<CustomerData>(customerRows.ToArray(typeof(CustomerData)) as CustomerData[]);
                    groups = new Dictionary<long, string>();
                    foreach (CustomerData customer in customers)
                    {
                        // Each customer's group is looked up by customer Number in the loaded
                        // price groups. The map is keyed by customer ID, and customers without a
                        // group get no entry. If two customers share an ID, the later one's group
                        // wins.
                        PricesFile.CustomerGroup group = PricesFile.GetCustomerGroup(customer.Number, m_commonData.Prices.Groups);
                        if (group != null)
                        {
                            groups[customer.ID] = group.Name;
                        }
                    }

                    m_affiliateManagementDlg.DisplayLang = m_commonData.Lang;

                    // The dialog receives the same list instances that this handler built for
                    // skins, configurations and versions.
                    m_affiliateManagementDlg.Customes = customers;
                    m_affiliateManagementDlg.Groups = groups;
                    m_affiliateManagementDlg.Skins = skins;
                    m_affiliateManagementDlg.Configs = configs;
                    m_affiliateManagementDlg.Versions = versions;
                    m_affiliateManagementDlg.Connection = m_commonData.DataBase.Handle;
                    m_affiliateManagementDlg.ConfigData = m_commonData.ConfigData;

                    // These delegates let the affiliate dialog add, delete and customize customer
                    // versions through this form's methods, with the form's data.
                    m_affiliateManagementDlg.AddNewCustomerVersion = AddNewCustomerVersion;
                    m_affiliateManagementDlg.DeleteCustomerVersion = DeleteCustomerVersion;
                    m_affiliateManagementDlg.CustomerVersionConfig = CustomizeCustomerVersion;

                    // History saving is switched on for every dialog built here.
                    m_affiliateManagementDlg.SaveHistory = true;
                    // Inside this branch at least one of the two modules is present, so this
                    // expression always evaluates to true here.
                    m_affiliateManagementDlg.CheckFolderSharing =
                            m_commonData.Hasp.HasModule(ProgramModule.eAffiliateManagement) ||
                            m_commonData.Hasp.HasModule(ProgramModule.eAffiliateNetwork);

                    //  Create customer version setup
                    m_affiliateManagementDlg.CreateCustomerVersionSetup = CreateCustomerVersionSetup;
                    //  Create Software Update Package
                    m_affiliateManagementDlg.CreateCustomerVersionSoftwareUpdate = CreateCustomerVersionSoftwareUpdate;
                    //  Publish full update
                    m_affiliateManagementDlg.PublishCustomerVersionFullUpdate = PublishCustomerVersionFullUpdate;
                    //  Publish relevant additions
                    m_affiliateManagementDlg.PublishCustomerVersionNewContent = PublishCustomerVersionNewContent;
                    //  Publish Price update
                    m_affiliateManagementDlg.PublishPriceUpdate = PublishPriceUpdate;
                }
            }
        }

        /// <summary>
        /// Saves the album, builds a standalone preview executable named after the order number in
        /// a folder the user picks, and on success opens Explorer with that file selected.
        /// </summary>
        private void miCreateFlashPreview_Click(object sender, EventArgs e)
        {
            // Repaints the form before the folder dialog, so the area under the closed menu is
            // redrawn.
            Refresh();

            FolderBrowserDialog dlg = new FolderBrowserDialog();

            dlg.Description = ApplicationTexts.Global.Text(55028);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The wait cursor covers the save and the preview build and is switched off at the
                // end of this block.
                Application.UseWaitCursor = true;

                Refresh();

                // Saving first ensures the preview is built from the current album state on disk.
                SaveAlbum(true, true, true);
                
                // Path.ChangeExtension replaces any text after the last dot in the order number.
                // For example, 1234 gives 1234.exe, but 12.5 gives 12.exe.
                string exeFilePath = Path.Combine(dlg.SelectedPath, Path.ChangeExtension(m_commonData.AlbumOrderData.OrderData.Number, ".exe"));
                string message = string.Empty;
                // The preview builder reads its helper files from the Flash_Preview folder under
                // CommonFolder.
                string flashPreviewExeFolder = Path.Combine(m_commonData.ConfigData.CommonFolder, "Flash_Preview");

                // message is passed by reference and is read only when the build fails.
                bool result = AlbumFlashPreview.RunAlbumFlashPreview(
                                    AlbumMakerIO.GetAlbumFolder(m_commonData),
                                    flashPreviewExeFolder,
                                    exeFilePath,
                                    false,
                                    m_commonData.IsLabUser,
                                    ref message
                                    );

                if (result)
                {
                    // The /select, argument makes Explorer open the target folder with the new
                    // executable highlighted.
                    Win32Api.Shell.ShellExecute(
                                IntPtr.Zero,
                                "open",
                                "explorer.exe",
                                "/select," + exeFilePath,
                                null,
                                1
                                );
                }
                else
                {
                    // A failure that leaves message empty produces no feedback apart from the wait
                    // cursor going away.
                    if (!string.IsNullOrEmpty(message))
                    {
                        CultureSupport.ShowMessageBox(message, ApplicationTexts.Global.Text(2));
                    }
                }

                Application.UseWaitCursor = false;
            }
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            Undo();
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            Redo();
        }

        //   Publish Price update
        void PublishPriceUpdate(CustomerVersionConfig customerVersionConfig)
        {
            // Regenerates Prices.dat from the database together with the shipment method file,
            // keeps one dated copy of it, and opens the FTP upload dialog for that copy and the
            // given customer version.
            this.Cursor = Cursors.WaitCursor;

            string prices = Path.Combine(m_commonData.ConfigData.CommonDataFolder, "Prices.dat");
            string shipment = Path.Combine(m_commonData.ConfigData.CommonConfigFolder, "ShipmentMethodFile.ini");

            ConfigurationBuilder configurationBuilder = new ConfigurationBuilder(m_commonData.DataBase);
            // A false result shows the error text in the else branch and skips the versioning and
            // upload steps.
            bool result = configurationBuilder.CreatePricesFile(prices, shipment);

            this.Cursor = Cursors.Default;

            if (result)
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(4341), ApplicationTexts.Global.Text(7));

                string fileName = string.Empty, extension = string.Empty;
                // fileName and extension are assigned inside the argument list. Arguments are
                // evaluated left to right, so both hold their values before the filter is built.
                // For Prices.dat they are Prices and .dat, and the filter becomes Prices*.dat.
                string lastVersionFileName = ConfigurationBuilder.GetLastConfigFileName(
                                            prices,
                                            fileName = Path.GetFileNameWithoutExtension(prices),
                                            extension = Path.GetExtension(prices),
                                            DateTime.Now
                                            );
                string pricesWithVersionFilter = string.Format("{0}*{1}", fileName, extension);
                // The pattern matches Prices.dat itself and every versioned copy in the same
                // folder. With a three-letter extension, Windows also matches longer extensions
                // that start with .dat.
                string[] pricesFilesNames = Directory.GetFiles(Path.GetDirectoryName(prices), pricesWithVersionFilter);

                for (int i = 0; i < pricesFilesNames.Length; i++)
                {
                    // Every match except Prices.dat (compared case-insensitively) is deleted.
                    // Together with the copy below, this leaves exactly one versioned copy. A file
                    // that cannot be deleted is skipped.
                    if (string.Compare(Path.GetFileName(pricesFilesNames[i]), "Prices.dat", true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                    {
                        try
                        {
                            File.Delete(pricesFilesNames[i]);
                        }
                        catch
                        {
                        }
                    }
                }

                // The copy runs after the cleanup so the new versioned file is not removed by it;
                // overwrite is allowed in case the name already exists. The copy, not Prices.dat,
                // is what the upload dialog receives along with the filter.
                File.Copy(prices, lastVersionFileName, true);

                // Software Update Package, upload Prices.dat as new version
                new AlbumMaker.Dialogs.UploadToFtpDlg(m_commonData, customerVersionConfig, lastVersionFileName, true, pricesWithVersionFilter).ShowDialog();
            }
            else
            {
                // Text 4340 reports that the price file could not be created.
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(4340), ApplicationTexts.Global.Text(2));
            }
        }

        private void miConfigShipment_Click(object sender, EventArgs e)
        {
            OnShipment();
        }

        /// <summary>
        /// Loads the shipment methods from ShipmentMethodFile.ini into a simple list editor and
        /// writes them back only when the user confirms with OK. PublishPriceUpdate reads the same
        /// file.
        /// </summary>
        void OnShipment()
        {
            string methodFile = Path.Combine(m_commonData.ConfigData.CommonConfigFolder, "ShipmentMethodFile.ini");
            ListEditSimpleDlg dlg = new ListEditSimpleDlg();

            // SortOrder.None keeps the methods in file order rather than alphabetical order.
            dlg.Sorting = SortOrder.None;
            dlg.Text = ApplicationTexts.Global.Text(4631);
            dlg.List = ShipmentMethodFile.ReadShipmentMethods(methodFile);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ShipmentMethodFile.SaveShipmentMethods(methodFile, dlg.List);
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            dlg.Dispose();
        }

        /// <summary>
        /// Opens the external prices editor through ConfigUtils, then reloads the prices into
        /// m_commonData.
        /// </summary>
        private void miConfigPrices_Click(object sender, EventArgs e)
        {
            Refresh();

            this.Cursor = Cursors.WaitCursor;

            AlbumMaker.Utils.ConfigUtils cfgutil = new AlbumMaker.Utils.ConfigUtils(m_commonData);
            cfgutil.ShowPricesApplication();
            // Reloading after ShowPricesApplication returns makes later price lookups, such as the
            // customer-group lookup in the menu popup, use the edited data.
            m_commonData.ReadPrices();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads the photo lab record and the common configuration from the database into
        /// PhotoLabDlg. On OK it saves both and writes the common data to FtpDownloader.ini next to
        /// the executable. It then copies the values into the in-memory m_commonData.
        /// </summary>
        private void miConfigLabProperties_Click(object sender, EventArgs e)
        {
            DBContact dbc = new DBContact(m_commonData.DataBase.Handle);
            DBCommonConfig dbcc = new DBCommonConfig(m_commonData.DataBase.Handle);
            PhotoLabDlg dlg = new PhotoLabDlg();

            dlg.PhotoLab = new PhotoLabData();
            // The dialog's data objects are filled from the database before it is shown, so it
            // opens with the stored values.
            dbc.ReadPhotoLab(dlg.PhotoLab);

            dlg.ComnonData = new CommonConfigData();
            dbcc.ReadConfig(dlg.ComnonData);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The database is written only on OK; Cancel leaves both tables and the INI file
                // unchanged.
                dbc.UpdatePhotoLab(dlg.PhotoLab);
                dbcc.SaveConfig(dlg.ComnonData);

                //Update FTPDownLoader.ini

                string configFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "FtpDownloader.ini");
                FTPDownloaderLocalConfig ftpDownloaderLocalConfig = new FTPDownloaderLocalConfig(configFile);
                CommonConfigData ftpDownloaderCommonData = new CommonConfigData();
                ftpDownloaderLocalConfig.ReadLocalConfig(ftpDownloaderCommonData);

                // The settings from the dialog are written to FtpDownloader.ini, so the downloader
                // picks up the new values.
                ftpDownloaderLocalConfig.WriteLocalConfig(dlg.ComnonData);


                // Copying into m_commonData lets the running form use the new lab and config
                // values without reading the database again.
                dlg.GetPhotoLabData(m_commonData.PhotoLab);
                dlg.GetCommonData(m_commonData.ConfigData);
            }
        }

        private void miConfigCustomers_Click(object sender, EventArgs e)
        {
            // The dialog exists only after a popup by a lab user with an affiliate module;
            // otherwise the click does nothing.
            if (m_affiliateManagementDlg != null)
            {
                m_affiliateManagementDlg.ShowDialog();
            }
        }

        private void miStartFTPUploader_Click(object sender, EventArgs e)
        {
            FTPUploadOrderUtil.StartFTPUploader();
        }

        /// <summary>
        /// Saves the current order and zips its folder, BaseFolder plus the order number, into an
        /// .obf file the user chooses.
        /// </summary>
        private void miBackupOrder_Click(object sender, EventArgs e)
        {
            // Without an open order there is nothing to back up, so only a message is shown.
            if (m_commonData.AlbumOrderData == null)
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(1053));
                return;
            }

            SaveFileDialog dlg = new SaveFileDialog();

            // Only the .obf type is offered in the save dialog.
            dlg.Filter = "Order backup files (OBF) |*.obf";

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The album is saved after the file name is chosen and before the folder is zipped, so
            // the backup contains the current state. This call sits outside the try, so an
            // exception from it is not caught by the handler below.
            SaveAlbum(true, true);

            try
            {
                string albumFolder = m_commonData.LocalConfig.BaseFolder;
                // The order folder is built from LocalConfig.BaseFolder here, not through
                // AlbumMakerIO.GetAlbumFolder as the preview command does.
                albumFolder = Path.Combine(albumFolder, m_commonData.AlbumOrderData.OrderData.Number);

                if (!System.IO.Directory.Exists(albumFolder ))
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(907));
                    return;
                }

                ZipCreator zipCreator = new ZipCreator();
                
                string company = m_commonData.PhotoLab.Company;
                // The zip is written to the chosen path from the order folder, passing the lab's
                // company name, a localized text and the text direction of the current language.
                zipCreator.CreateZip(dlg.FileName, albumFolder, company, true, ApplicationTexts.Global.Text(10279), ApplicationTexts.Global.RightToLeft);
            }
            catch (Exception ex)
            {
                // Any exception from the folder check or the zip step is shown with its own
                // message under the localized caption with id 2.
                CultureSupport.ShowMessageBox(ex.Message, ApplicationTexts.Global.Text(2));
            }
        }
    }
}
#endregion // MainForm
