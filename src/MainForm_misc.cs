/*
 * Handles the main form's configuration, update, view-menu, sample-album and customer-version
 * publishing actions, all reading and writing the shared m_commonData. Content updates flow from
 * TryToUpdate through UpdateContent into the three-argument ReplaceConfiguration, which closes the
 * open item, calls the two-argument overload and reinitializes the toolbox on success. The View
 * popup rebuilds its language and skin submenus from folders on disk each time it opens; picking
 * an entry stores the choice and offers Application.Restart. AddCustomerVersionConfigMenuItems
 * builds a submenu whose items carry a CustomerVersionConfig in Tag. Their clicks run the setup,
 * update and publish methods, each gated by ValidateFolders.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Resources;

using TelbeLia.Controls;
using TelbeLia.Files;
using TelbeLia.HaspUtil;
using TelbeLia.Objects;
using TelbeLia.Utilities;

using AlbumMaker.Controls;
using AlbumMaker.Dialogs;
using AlbumMaker.Utils;

namespace AlbumMaker
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Page navigation buttons, enabled or disabled together in miView_Popup according to
        /// AlbumOrderData.LockAlbumPages.
        /// </summary>
        public TelbeLia.Controls.ImagePushButtonCtrl btnPageForward;
        public TelbeLia.Controls.ImagePushButtonCtrl btnPageBackward;
        public TelbeLia.Controls.ImagePushButtonCtrl btnPageAdd;
        public TelbeLia.Controls.ImagePushButtonCtrl btnPageRemove;

        /// <summary>
        /// The view items from menuItem9 through miViewBG are enabled in miView_Popup only while
        /// the first page template is in photo edit mode.
        /// </summary>
        private MenuItem menuItem9;
        private MenuItem miViewTemplates;
        private MenuItem miViewCliparts;
        private MenuItem miViewFrames;
        private MenuItem miViewMasks;
        private MenuItem miViewEffects;
        private MenuItem miViewBG;
        /// <summary>
        /// Its Enabled state decides whether miConfigSampleAlbum_Popup refreshes the sample-album
        /// sub-items.
        /// </summary>
        public MenuItem miConfigSampleAlbum;
        public TelbeLia.Controls.ImagePushButtonCtrl btnPageDup;
        private MenuItem miSampleAlbumSave;
        private MenuItem menuItem12;
        private MenuItem miSampleLockAlbum;
        private MenuItem menuItem188;
        private MenuItem miSampleLockPages;
        private MenuItem miDisplayCreateExplanationScreen;
        private MenuItem miDisplayOrderExplanationScreen;
        private MenuItem miViewLanguage;
        private MenuItem miViewSkin;
        /// <summary>
        /// Check states of this item and the next are resynced from form state at the end of
        /// miView_Popup.
        /// </summary>
        private MenuItem miShowMoveTip;
        private MenuItem miShowElemetsList;
        /// <summary>
        /// InitTools is called on it after a configuration replacement succeeds, so the tools
        /// reflect the new content.
        /// </summary>
        public MainToolBoxUtils m_toolBoxUtil;
        protected MouseEventsUtils m_mouseUtils;
        /// <summary>
        /// Shared state read and written by every handler here: display type, pages, language,
        /// skin, paths and license module checks.
        /// </summary>
        protected CommonData m_commonData;


        /// <summary>
        /// Returns false both when the path is empty or missing and when the replacement fails;
        /// messages appear only when displayMessage is true.
        /// </summary>
        private bool ReplaceConfiguration(string configPath, bool updateDownloaderParam, bool displayMessage)
        {
            bool success = false;
            if (!string.IsNullOrEmpty(configPath) && File.Exists(configPath))
            {
                // Closes whatever is displayed before the content is swapped, so no open item
                // keeps using the old configuration.
                CloseDisplayedItem();
                // The assignment inside the condition stores the overload's result in success, and
                // the toolbox is rebuilt only when that result is true.
                if (success = ReplaceConfiguration(configPath, updateDownloaderParam))
                    m_toolBoxUtil.InitTools();
                if (displayMessage)
                {
                    if (success)
                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(8038), ApplicationTexts.Global.Text(2), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56023), ApplicationTexts.Global.Text(2), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (displayMessage)
                CultureSupport.ShowMessageBox(string.Format("{0}\n\"{1}\"", ApplicationTexts.Global.Text(8012), configPath), ApplicationTexts.Global.Text(2), MessageBoxButtons.OK, MessageBoxIcon.Error);
            // On a missing file the error text includes the path in quotes, built with
            // "{0}\n\"{1}\"".
            return success;
        }

        /// <summary>
        /// Lets the user pick a .zip and applies it with updateDownloaderParam false and messages
        /// shown.
        /// </summary>
        private void ReplaceConfigurationManualy()
        {

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.RestoreDirectory = true;
            // The filter only narrows the listing; a typed name can still carry any extension,
            // which the FileOk handler rejects.
            dlg.Filter = string.Format(@".zip|*.zip");
            dlg.FilterIndex = 1;
            dlg.Title = ApplicationTexts.Global.Text(10140);
            dlg.FileOk += delegate(object sender, System.ComponentModel.CancelEventArgs e)
            {
                // Case-insensitive invariant comparison: "pack.ZIP" compares equal, so Cancel is
                // false; "pack.rar" does not, so Cancel is true and the dialog stays open.
                e.Cancel = !(string.Compare(Path.GetExtension(dlg.FileName), ".zip", true, CultureInfo.InvariantCulture) == 0);
            };
            // Nothing is replaced when the dialog is cancelled.
            if (dlg.ShowDialog() == DialogResult.OK)
                ReplaceConfiguration(dlg.FileName, false, true);
        }

        /// <summary>
        /// Asks AlbumMakerUpdateManager for the latest content; the message text and the downloaded
        /// zip path come back through the ref arguments.
        /// </summary>
        private void UpdateContent(bool showMessage)
        {
            string sMsg = string.Empty, zipFilePath = string.Empty;
            // success reports the check itself; zipFilePath may still be empty, so the later
            // replacement also requires a non-empty, existing path.
            bool success = AlbumMakerUpdateManager.CheckAndUpdateLatestContent(m_commonData.ConfigData, m_commonData.LocalConfig.DownloadedConfigName, ref sMsg, ref zipFilePath);
            // The caption text id is chosen by success; nothing is shown when the manager returns
            // no message.
            if (showMessage && !string.IsNullOrEmpty(sMsg))
                CultureSupport.ShowMessageBox(sMsg, ApplicationTexts.Global.Text(success ? 7 : 2));
            if (success && !string.IsNullOrEmpty(zipFilePath) && File.Exists(zipFilePath))
            {
                try
                {
                    // Passes updateDownloaderParam true, unlike the manual path, and shows
                    // replacement messages only when the caller asked for them.
                    ReplaceConfiguration(zipFilePath, true, showMessage);
                }
                catch (Exception ex)
                {
                    // Exceptions from the replacement go to GeneralUtils.OnException instead of
                    // leaving UpdateContent.
                    GeneralUtils.OnException(ex);
                }
                finally
                {
                    // The downloaded zip is deleted whether or not the replacement worked; a
                    // failing delete is caught so it cannot escape the finally block.
                    try
                    {
                        File.Delete(zipFilePath);
                    }
                    catch (Exception ex2)
                    {
                        string s = ex2.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Runs software, content and price updates in that order, only with an internet
        /// connection.
        /// </summary>
        public void TryToUpdate()
        {
            if (GeneralUtils.TryToConnectToInternet())
            {
                // When UpdateSoftware returns false, content and prices are not updated either.
                if (!UpdateSoftware(true))
                    return;
                UpdateContent(true);
                UpdatePrices(true);
            }
        }

        #region Actions

        /// <summary>
        /// Left rotation is requested as 270, the complement of the 90 used by the right button.
        /// </summary>
        private void btnImgRLeft_Click(object sender, EventArgs e)
        {
            RotateSelectedImages90(270);
        }

        private void btnImgRRight_Click(object sender, EventArgs e)
        {
            RotateSelectedImages90(90);
        }

        private void btnImgRedEye_Click(object sender, EventArgs e)
        {
            FixRedEyeOnAlbumPicture();
        }

        private void miColorCorrection_Click(object sender, EventArgs e)
        {
            CorrectImageColorsOnAlbumPicture();
        }



        /// <summary>
        /// Runs each time the View menu opens, so language and skin folders added or removed on
        /// disk show up in the submenus on the next open.
        /// </summary>
        private void miView_Popup(object sender, EventArgs e)
        {
            // Edit-mode and page-lock states are applied only while an album is displayed and its
            // first page template exists; otherwise these controls keep their last state.
            if (m_commonData.DisplayType == DisplayTypes.Album && m_commonData.PageTemplate1 != null)
            {
                // Chained assignment gives every listed item the same value: an EditType of Photo
                // enables them all, any other EditType disables them all.
                menuItem9.Enabled = miViewTemplates.Enabled = miViewCliparts.Enabled = miViewFrames.Enabled = miViewMasks.Enabled =
                miViewEffects.Enabled = miViewBG.Enabled = (m_commonData.PageTemplate1.EditType == EditTypes.Photo);
                // LockAlbumPages true disables all five page buttons at once.
                btnPageAdd.Enabled = btnPageRemove.Enabled = btnPageDup.Enabled = btnPageBackward.Enabled = btnPageForward.Enabled = (!m_commonData.AlbumOrderData.LockAlbumPages);
            }

            // Cleared first so repeated popups do not stack duplicate language entries.
            miViewLanguage.MenuItems.Clear();
            if (Directory.Exists(m_commonData.ConfigData.LangFolder))
            {
                // Each subdirectory of LangFolder is one language, and its folder name is the code
                // stored in the item's Tag.
                string[] dirs = Directory.GetDirectories(m_commonData.ConfigData.LangFolder);
                for (int i = 0; i < dirs.Length; i++)
                {
                    MenuItem miLang = new MenuItem();
                    string szLang = Path.GetFileName(dirs[i]);

                    CultureInfo culture = ConfigUtil.GetCultureInfo(szLang);

                    // Without a culture the raw folder name is shown; otherwise EnglishName and
                    // NativeName, e.g. French shows as "French (français)".
                    miLang.Text = culture == null ? szLang : string.Format("{0} ({1})", culture.EnglishName, culture.NativeName);
                    miLang.Tag = szLang;
                    // Checks the entry whose folder name equals the current m_commonData.Lang.
                    miLang.Checked = ((string)miLang.Tag == m_commonData.Lang);
                    miLang.Click += delegate(object sndr, EventArgs ags)
                    {
                        if (sndr is MenuItem)
                        {
                            MenuItem mi = sndr as MenuItem;
                            // Clicking the already active language does nothing.
                            if ((mi.Tag as string) != m_commonData.Lang)
                            {
                                m_commonData.Lang = (string)miLang.Tag;
                                // The choice is written to FTPConfig.ini beside the executable
                                // only for non-lab users and only when that file opens.
                                if (!m_commonData.IsLabUser)
                                {
                                    IniFileWriter parser = new IniFileWriter();
                                    if (parser.OpenFile(Path.Combine(Application.StartupPath, "FTPConfig.ini"), FileMode.Open))
                                    {
                                        parser.SetData("GENERAL_SETTINGS", "LANG", m_commonData.Lang);
                                        parser.CloseFile();
                                    }
                                }
                                // The new language is already in m_commonData.Lang; answering Yes
                                // restarts the application so it takes effect.
                                if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56024), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    if (m_commonData.DisplayType != DisplayTypes.None)
                                    {
                                        // PromptToSave runs before CloseDisplayedItem so unsaved
                                        // work can be kept before the item closes and the process
                                        // restarts.
                                        PromptToSave();
                                        CloseDisplayedItem();
                                    }
                                    Application.Restart();
                                }
                            }
                        }
                    };
                    miViewLanguage.MenuItems.Add(miLang);
                }
            }

            // The skin list is rebuilt only when the skin menu is visible.
            if (miViewSkin.Visible)
            {
                miViewSkin.MenuItems.Clear();
                if (Directory.Exists(m_commonData.ConfigData.SkinsFolder))
                {
                    string[] dirs = Directory.GetDirectories(m_commonData.ConfigData.SkinsFolder);
                    foreach (string skinDir in dirs)
                    {
                        string configPath = Path.Combine(skinDir, "Config.dat");
                        // A skin folder becomes an entry only if it holds a Config.dat that
                        // SkinConfig.Load accepts.
                        if (File.Exists(configPath))
                        {
                            SkinConfig cfg = new SkinConfig();
                            if (cfg.Load(configPath))
                            {
                                MenuItem mi = new MenuItem();
                                mi.Tag = cfg;
                                // The active skin is matched by DefaultName, while the caption
                                // comes from the current language via ConfigUtil.GetLangName.
                                mi.Checked = (cfg.DefaultName == m_commonData.Skin);
                                mi.Text = ConfigUtil.GetLangName(cfg, m_commonData.Lang);
                                // Same flow as the language items, without the INI write: the skin
                                // is stored, then a restart is offered with a save prompt when
                                // something is displayed.
                                mi.Click += delegate(object sndr, EventArgs ags)
                                {
                                    if (sndr is MenuItem)
                                    {
                                        MenuItem mi2 = sndr as MenuItem;
                                        if (mi2.Tag is SkinConfig)
                                        {
                                            SkinConfig cfg2 = mi2.Tag as SkinConfig;
                                            if (cfg2.DefaultName != m_commonData.Skin)
                                            {
                                                m_commonData.Skin = cfg2.DefaultName;
                                                if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56024), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                {
                                                    if (m_commonData.DisplayType != DisplayTypes.None)
                                                    {
                                                        PromptToSave();
                                                        CloseDisplayedItem();
                                                    }
                                                    Application.Restart();
                                                }
                                            }
                                        }
                                    }
                                };
                                miViewSkin.MenuItems.Add(mi);
                            }
                        }
                    }
                }
            }

            // Syncs the check marks with the move-tip flag and the elements list's current
            // visibility.
            miShowMoveTip.Checked = MainForm_MoveTip_Show;
            miShowElemetsList.Checked = m_mouseUtils.ElementsListIsVisible();
        }

        /// <summary>
        /// When the item is enabled, the SampleAlbum flag sets the save check and the visibility of
        /// the separator and lock items, and the lock check follows LockAlbumPages.
        /// </summary>
        private void miConfigSampleAlbum_Popup(object sender, EventArgs e)
        {
            if (miConfigSampleAlbum.Enabled)
            {
                miSampleAlbumSave.Checked = menuItem12.Visible = miSampleLockAlbum.Visible = menuItem188.Visible = miSampleLockPages.Visible = m_commonData.AlbumOrderData.SampleAlbum;
                miSampleLockAlbum.Checked = m_commonData.AlbumOrderData.LockAlbumPages;
            }
        }

        /// <summary>
        /// Opens the customer-version settings dialog; the last argument passes whether the license
        /// has the DB_CUSTOMER_VERSION_CONFIG module. Returns true only on OK.
        /// </summary>
        private bool CustomizeCustomerVersion(CustomerVersionConfig versionConfig)
        {
            return new CustomerVersionConfigDlg(m_commonData.DataBase, m_commonData.ConfigData, versionConfig, m_commonData.Hasp.HasModule(ProgramModule.DB_CUSTOMER_VERSION_CONFIG)).ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Checks the background hires folder against the low-res folder, then the clipart folder,
        /// stopping at the first failure; folderFailedToValidate receives the failing folder for
        /// the message.
        /// </summary>
        public bool ValidateFolders()
        {
            string folderFailedToValidate = string.Empty;
            if (!GeneralUtils.ValidateFolderFiles(m_commonData.BackgroundHiresFolder, CommonConfigData.BG_LOWRES_FOLDER, ref folderFailedToValidate))
            {
                string msg = string.Format("{0}\r\n{1}\r\n{2}\r\n", ApplicationTexts.Global.Text(53501), ApplicationTexts.Global.Text(53503), folderFailedToValidate);
                System.Windows.Forms.MessageBox.Show(msg, Path.GetFileName(Application.StartupPath), MessageBoxButtons.OK, MessageBoxIcon.Stop,
                MessageBoxDefaultButton.Button1,
                MessageBoxOptions.ServiceNotification);
                // On failure the message is shown, the offending folder is opened in Explorer and
                // the text is also shown through ShowTxtMessage before returning false.
                Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", m_commonData.BackgroundHiresFolder, null, (int)Win32Api.Win32Constants.ShowWindowCommands.SW_SHOWNORMAL);
                GeneralUtils.ShowTxtMessage(msg);
                return false;
            }

            // Reached only when the background check passed, so at most one failure report appears
            // per call.
            if (!GeneralUtils.ValidateFolderFiles(m_commonData.ConfigData.ClipartFolder, ref folderFailedToValidate))
            {
                string msg = string.Format("{0}\r\n{1}\r\n{2}\r\n", ApplicationTexts.Global.Text(53501), ApplicationTexts.Global.Text(53503), folderFailedToValidate);
                System.Windows.Forms.MessageBox.Show(msg, Path.GetFileName(Application.StartupPath), MessageBoxButtons.OK, MessageBoxIcon.Stop,
                MessageBoxDefaultButton.Button1,
                MessageBoxOptions.ServiceNotification);
                Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", m_commonData.ConfigData.ClipartFolder, null, (int)Win32Api.Win32Constants.ShowWindowCommands.SW_SHOWNORMAL);
                GeneralUtils.ShowTxtMessage(msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a setup package; Error and Success show their messages, while any other result
        /// returns false without one.
        /// </summary>
        private bool CreateCustomerVersionSetup(CustomerVersionConfig versionConfig, bool checkFolderSharing, bool saveHistory)
        {
            if (ValidateFolders())
            {
                string setupPath = string.Empty;
                DateTime deadline = DateTime.MinValue;
                switch (AlbumMakerSetupCreator.CreateSetup(versionConfig, checkFolderSharing, saveHistory, out setupPath, out deadline))
                {
                    case (AlbumMakerSetupCreator.Result.Error):
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10269), ApplicationTexts.Global.Text(2));
                            return false;
                        }
                    case (AlbumMakerSetupCreator.Result.Success):
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10270), ApplicationTexts.Global.Text(7));
                            // The "/select," prefix makes Explorer open the containing folder with
                            // the new setup file highlighted.
                            Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", "/select," + setupPath, null, (int)Win32Api.Win32Constants.ShowWindowCommands.SW_SHOWNORMAL);
                            return true;
                        }
                    default:
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a software update and uploads it; saveHistory is not passed to
        /// CreateSoftwareUpdate.
        /// </summary>
        private bool CreateCustomerVersionSoftwareUpdate(CustomerVersionConfig versionConfig, bool checkFolderSharing, bool saveHistory)
        {
            if (ValidateFolders())
            {
                string updatePath = string.Empty, softwareUpdatePath = string.Empty;
                DateTime deadline = DateTime.MinValue;
                switch (AlbumMakerSetupCreator.CreateSoftwareUpdate(versionConfig, checkFolderSharing, out updatePath, out softwareUpdatePath, out deadline))
                {
                    case (AlbumMakerSetupCreator.Result.Error):
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56026), ApplicationTexts.Global.Text(2));
                            break;
                        }
                    case (AlbumMakerSetupCreator.Result.Success):
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56025), ApplicationTexts.Global.Text(7));
                            bool hasCDO = false;
                            HaspCntl haspCntl;
                            // Module check on a newly initialized HaspCntl; if Initialize fails,
                            // hasCDO stays false and only the main update file is renamed and
                            // uploaded.
                            if ((haspCntl = new HaspCntl()) != null && haspCntl.Initialize() && haspCntl.HasModule(ProgramModule.WEBSITE))
                            {
                                hasCDO = true;
                            }
                            // RenameUpdateFile returns the new path, which replaces updatePath so
                            // the upload and Explorer use the renamed file.
                            updatePath = AlbumMakerUpdateManager.RenameUpdateFile(updatePath, deadline);
                            if (hasCDO && !string.IsNullOrEmpty(softwareUpdatePath))
                            {
                                softwareUpdatePath = AlbumMakerUpdateManager.RenameUpdateFile(softwareUpdatePath, deadline);
                            }
                            // Upload file pattern is STR_UPDATE_ID, a star, then the file
                            // extension; with ".zip" it ends in "*.zip".
                            new UploadToFtpDlg(m_commonData, versionConfig, updatePath, true, string.Format("{0}*{1}", AlbumMakerUpdateManager.STR_UPDATE_ID, Path.GetExtension(updatePath))).ShowDialog();
                            if (hasCDO && !string.IsNullOrEmpty(softwareUpdatePath))
                            {
                                new UploadToFtpDlg(m_commonData, versionConfig, softwareUpdatePath, true, string.Format("{0}*{1}", AlbumMakerUpdateManager.STR_UPDATE_ID, Path.GetExtension(softwareUpdatePath))).ShowDialog();
                            }
                            Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", "/select," + updatePath, null, (int)Win32Api.Win32Constants.ShowWindowCommands.SW_SHOWNORMAL);
                            return true;
                        }
                    default:
                        break;
                }
                // Error and unrecognized results both end here with false.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Same flow as the software update, but for full content: a main config file plus an
        /// optional second config when the WEBSITE module is present.
        /// </summary>
        private bool PublishCustomerVersionFullUpdate(CustomerVersionConfig versionConfig, bool checkFolderSharing, bool saveHistory)
        {
            if (ValidateFolders())
            {
                string configPath = string.Empty, cdoConfigPath = string.Empty;
                DateTime deadline = DateTime.MinValue;
                switch (AlbumMakerSetupCreator.CreateFullContentUpdate(versionConfig, checkFolderSharing, saveHistory, out configPath, out cdoConfigPath, out deadline))
                {
                    case (AlbumMakerSetupCreator.Result.Error):
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56028), ApplicationTexts.Global.Text(2));
                            break;
                        }
                    case (AlbumMakerSetupCreator.Result.Success):
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56027), ApplicationTexts.Global.Text(7));
                            bool hasCDO = false;
                            HaspCntl haspCntl;
                            if ((haspCntl = new HaspCntl()) != null && haspCntl.Initialize() && haspCntl.HasModule(ProgramModule.WEBSITE))
                            {
                                hasCDO = true;
                            }
                            // Name and extension are taken before the rename, so the upload
                            // pattern uses the original name: "C:\out\Config.zip" gives
                            // "Config*.zip".
                            string configExtension = Path.GetExtension(configPath);
                            string configName = Path.GetFileNameWithoutExtension(configPath);
                            configPath = ConfigurationBuilder.RenameLastConfigFile(configPath, configName, configExtension, deadline);
                            // Stay empty when no second config applies; they are read only inside
                            // the same hasCDO guard.
                            string cdoConfigExtension = string.Empty;
                            string cdoConfigName = string.Empty;
                            if (hasCDO && !String.IsNullOrEmpty(cdoConfigPath))
                            {
                                cdoConfigExtension = Path.GetExtension(cdoConfigPath);
                                cdoConfigName = Path.GetFileNameWithoutExtension(cdoConfigPath);
                                cdoConfigPath = ConfigurationBuilder.RenameLastConfigFile(cdoConfigPath, cdoConfigName, cdoConfigExtension, deadline);
                            }
                            new UploadToFtpDlg(m_commonData, versionConfig, configPath, true, string.Format("{0}*{1}", configName, configExtension)).ShowDialog();
                            if (hasCDO && !String.IsNullOrEmpty(cdoConfigPath))
                            {
                                new UploadToFtpDlg(m_commonData, versionConfig, cdoConfigPath, true, string.Format("{0}*{1}", cdoConfigName, cdoConfigExtension)).ShowDialog();
                            }
                            // Explorer highlights the renamed main config, not the second one.
                            Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", "/select," + configPath, null, (int)Win32Api.Win32Constants.ShowWindowCommands.SW_SHOWNORMAL);
                            return true;
                        }
                    default:
                        break;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds an incremental content update with no rename or upload step; results other than
        /// Success and Error return false without a message.
        /// </summary>
        private bool PublishCustomerVersionNewContent(CustomerVersionConfig versionConfig, bool checkFolderSharing, bool saveHistory)
        {
            if (ValidateFolders())
            {
                string configPath = string.Empty;
                DateTime deadline = DateTime.MinValue;
                switch (AlbumMakerSetupCreator.CreateContentUpdate(versionConfig, checkFolderSharing, saveHistory, out configPath, out deadline))
                {
                    case (AlbumMakerSetupCreator.Result.Success):
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56029), ApplicationTexts.Global.Text(7));
                            Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", "/select," + configPath, null, (int)Win32Api.Win32Constants.ShowWindowCommands.SW_SHOWNORMAL);
                            return true;
                        }
                    case (AlbumMakerSetupCreator.Result.Error):
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56030), ApplicationTexts.Global.Text(2));
                            break;
                        }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Toggles sample-album mode; switching it off resets each page template's EditType to
        /// Photo, skipping pages without TemplateFileSingle.
        /// </summary>
        private void miConfigSampleAlbum_Click(object sender, System.EventArgs e)
        {
            m_commonData.AlbumOrderData.SampleAlbum = !m_commonData.AlbumOrderData.SampleAlbum;
            if (!m_commonData.AlbumOrderData.SampleAlbum)
            {
                for (int n = 0; n < m_commonData.AlbumData.PagesData.Count; n++)
                    if (((PageData)m_commonData.AlbumData.PagesData[n]).TemplateFileSingle != null)
                        ((PageData)m_commonData.AlbumData.PagesData[n]).TemplateFileSingle.EditType = EditTypes.Photo;
            }
            // Redraws the edit controls for the current first page so the new mode shows at once.
            DisplayEditCtrls((PageData)m_commonData.PagesData[m_commonData.Page1], m_commonData.AlbumOrderData);

            bool pagesModified = false, albumModified = false;
            // The text convertor is initialized once before ConvertTextsToRtf is called for the
            // pages below.
            TelbeLia.Utilities.AlbumMakerSetupCreator.AlbumMakerMacSetupCreator.InitTextConvertor();
            bool hasTextElements = false;
            for (int n = 0; n < m_commonData.PagesData.Count; n++)
            {
                // Reset per page because the ref flag only reports that page; the modified flags
                // only accumulate, e.g. text on page 2 of 5 sets both and they stay true.
                hasTextElements = false;
                TelbeLia.Utilities.AlbumMakerSetupCreator.AlbumMakerMacSetupCreator.ConvertTextsToRtf(((PageData)m_commonData.PagesData[n]).TemplateFileSingle, ref hasTextElements);
                if (hasTextElements)
                {
                    pagesModified = true;
                    albumModified = true;
                }
            }
            // Saves even when no page had text, passing both flags as false in that case.
            SaveAlbum(pagesModified, albumModified);
        }

        /// <summary>
        /// Toggles page locking and redraws the edit controls so page buttons and editing follow
        /// the new lock state.
        /// </summary>
        private void miSampleLockAlbum_Click(object sender, System.EventArgs e)
        {
            m_commonData.AlbumOrderData.LockAlbumPages = !m_commonData.AlbumOrderData.LockAlbumPages;
            DisplayEditCtrls((PageData)m_commonData.PagesData[m_commonData.Page1], m_commonData.AlbumOrderData);
        }

        private void miSampleLockPages_Click(object sender, System.EventArgs e)
        {
            // The edit controls are refreshed only when the lock dialog is confirmed.
            if (new LockAlbumPagesDlg(m_commonData).ShowDialog() == DialogResult.OK)
                DisplayEditCtrls((PageData)m_commonData.PagesData[m_commonData.Page1], m_commonData.AlbumOrderData);
        }

        private void miDisplayCreateExplanationScreen_Click(object sender, System.EventArgs e)
        {
            // The flipped check state is written to the Profile INI under DISPLAY as "1" when
            // checked and "0" when not.
            this.miDisplayCreateExplanationScreen.Checked = !(this.miDisplayCreateExplanationScreen.Checked);
            Win32Api.WritePrivateProfileString("DISPLAY", "EXPLANATION_SCREEN_CREATE", ((this.miDisplayCreateExplanationScreen.Checked == false) ? 0 : 1).ToString(), Profile);
        }

        private void miDisplayOrderExplanationScreen_Click(object sender, System.EventArgs e)
        {
            // Same toggle-and-persist pattern, with the key EXPLANATION_SCREEN_ORDER.
            this.miDisplayOrderExplanationScreen.Checked = !(this.miDisplayOrderExplanationScreen.Checked);
            Win32Api.WritePrivateProfileString("DISPLAY", "EXPLANATION_SCREEN_ORDER", ((this.miDisplayOrderExplanationScreen.Checked == false) ? 0 : 1).ToString(), Profile);
        }

        /// <summary>
        /// Caption only, in the current language; no handlers or children are attached.
        /// </summary>
        private MenuItem CreateCustomerVersionMenuItem(CustomerVersionConfig vesionConfig)
        {
            MenuItem miCustomerVersion = new MenuItem(ConfigUtil.GetLangName(vesionConfig, m_commonData.Lang));
            return miCustomerVersion;
        }

        /// <summary>
        /// Appends to rootItem: the settings item, a separator, setup, software update, full update
        /// and content update, another separator, then price update. Returns rootItem.
        /// </summary>
        private MenuItem AddCustomerVersionConfigMenuItems(MenuItem rootItem, CustomerVersionConfig vesionConfig)
        {
            MenuItem miCustomerVersionConfig = new MenuItem(ApplicationTexts.Global.Text(56031));
            // Handlers read the config back from Tag rather than a captured variable, and act only
            // when the sender is a MenuItem whose Tag is a CustomerVersionConfig.
            miCustomerVersionConfig.Tag = vesionConfig;
            miCustomerVersionConfig.Click += delegate(object sender, EventArgs e)
            {
                if (sender is MenuItem)
                {
                    MenuItem sendArg = sender as MenuItem;
                    if (sendArg.Text != null && sendArg.Tag is CustomerVersionConfig)
                    {
                        CustomizeCustomerVersion(sendArg.Tag as CustomerVersionConfig);
                    }
                }
            };
            rootItem.MenuItems.Add(miCustomerVersionConfig);
            // A "-" caption adds a separator line in WinForms menus.
            rootItem.MenuItems.Add("-");

            MenuItem miSetup = new MenuItem(ApplicationTexts.Global.Text(56032));
            miSetup.Tag = vesionConfig;
            miSetup.Click += delegate(object sender, EventArgs e)
            {
                if (sender is MenuItem)
                {
                    MenuItem sendArg = sender as MenuItem;
                    if (sendArg.Text != null && sendArg.Tag is CustomerVersionConfig)
                    {
                        // checkFolderSharing is true when either the FTP or the CDN upload module
                        // is licensed, checked at click time; saveHistory is false in each of
                        // these handlers.
                        CreateCustomerVersionSetup(sendArg.Tag as CustomerVersionConfig, m_commonData.Hasp.HasModule(ProgramModule.CUSTOMER_VERSION_FTP_UPLOAD)
                            || m_commonData.Hasp.HasModule(ProgramModule.CUSTOMER_VERSION_CDN_UPLOAD), false);
                    }
                }
            };
            rootItem.MenuItems.Add(miSetup);

            MenuItem miSoftwareUpdate = new MenuItem(ApplicationTexts.Global.Text(56033));
            miSoftwareUpdate.Tag = vesionConfig;
            miSoftwareUpdate.Click += delegate(object sender, EventArgs e)
            {
                if (sender is MenuItem)
                {
                    MenuItem sendArg = sender as MenuItem;
                    if (sendArg.Text != null && sendArg.Tag is CustomerVersionConfig)
                    {
                        CreateCustomerVersionSoftwareUpdate(sendArg.Tag as CustomerVersionConfig, m_commonData.Hasp.HasModule(ProgramModule.CUSTOMER_VERSION_FTP_UPLOAD)
                            || m_commonData.Hasp.HasModule(ProgramModule.CUSTOMER_VERSION_CDN_UPLOAD), false);
                    }
                }
            };
            rootItem.MenuItems.Add(miSoftwareUpdate);

            MenuItem miFullUpdate = new MenuItem(ApplicationTexts.Global.Text(56034));
            miFullUpdate.Tag = vesionConfig;
            miFullUpdate.Click += delegate(object sender, EventArgs e)
            {
                if (sender is MenuItem)
                {
                    MenuItem sendArg = sender as MenuItem;
                    if (sendArg.Text != null && sendArg.Tag is CustomerVersionConfig)
                    {
                        PublishCustomerVersionFullUpdate(sendArg.Tag as CustomerVersionConfig, m_commonData.Hasp.HasModule(ProgramModule.CUSTOMER_VERSION_FTP_UPLOAD)
                            || m_commonData.Hasp.HasModule(ProgramModule.CUSTOMER_VERSION_CDN_UPLOAD), false);
                    }
                }
            };
            rootItem.MenuItems.Add(miFullUpdate);

            MenuItem miContentUpdate = new MenuItem(ApplicationTexts.Global.Text(56035));
            miContentUpdate.Tag = vesionConfig;
            miContentUpdate.Click += delegate(object sender, EventArgs e)
            {
                if (sender is MenuItem)
                {
                    MenuItem sendArg = sender as MenuItem;
                    if (sendArg.Text != null && sendArg.Tag is CustomerVersionConfig)
                    {
                        PublishCustomerVersionNewContent(sendArg.Tag as CustomerVersionConfig, m_commonData.Hasp.HasModule(ProgramModule.CUSTOMER_VERSION_FTP_UPLOAD)
                            || m_commonData.Hasp.HasModule(ProgramModule.CUSTOMER_VERSION_CDN_UPLOAD), false);
                    }
                }
            };
            rootItem.MenuItems.Add(miContentUpdate);

            rootItem.MenuItems.Add("-");

            MenuItem miPriceUpdate = new MenuItem(ApplicationTexts.Global.Text(56036));
            miPriceUpdate.Tag = vesionConfig;
            miPriceUpdate.Click += delegate(object sender, EventArgs e)
            {
                if (sender is MenuItem)
                {
                    MenuItem sendArg = sender as MenuItem;
                    if (sendArg.Text != null && sendArg.Tag is CustomerVersionConfig)
                    {
                        // Price publishing takes only the config, without folder validation or the
                        // upload flags.
                        PublishPriceUpdate(sendArg.Tag as CustomerVersionConfig);
                    }
                }
            };
            rootItem.MenuItems.Add(miPriceUpdate);

            return rootItem;
        }
        #endregion Actions

    }
}
