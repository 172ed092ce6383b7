/*
 * Handles the main form's startup and shutdown. SetApplicationTexts can dump the English dialog
 * and menu texts when started with WRITETEXTS, then loads the language files and applies the
 * texts, tooltips and fixed labels. CreateParams mirrors the window layout for right-to-left
 * languages. Init wires the shared m_commonData to the form's helpers, runs a one-time
 * registration that can end the process, and then loads album and template data. OnClosing saves
 * UI settings and lets the user keep the form open while an FTP transfer is running.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Permissions;

using TelbeLia;
using TelbeLia.Controls;
using TelbeLia.Objects;
using TelbeLia.Files;
using TelbeLia.Utilities;

using AlbumMaker.Config;
using AlbumMaker.Utils;
using AlbumMaker.Dialogs;

namespace AlbumMaker
{
    /// <summary>
    /// Represents main form of album maker project
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets the tooltips of the toolbar buttons.
        /// </summary>
        public void InitTooltips()
        {
            // Each tooltip is looked up by numeric id through ApplicationTexts.Global, so the text
            // depends on which language texts are loaded when this runs.
            toolTip.SetToolTip(btnPageAdd, ApplicationTexts.Global.Text(10420));            
            toolTip.SetToolTip(btnPageRemove, ApplicationTexts.Global.Text(10421));
            toolTip.SetToolTip(btnPageDup, ApplicationTexts.Global.Text(10419));
            toolTip.SetToolTip(btnZoomIn, ApplicationTexts.Global.Text(10402));
            toolTip.SetToolTip(btnZoomOut, ApplicationTexts.Global.Text(10403));
            toolTip.SetToolTip(btnImgFit, ApplicationTexts.Global.Text(10427));
            toolTip.SetToolTip(btnImgFill, ApplicationTexts.Global.Text(10426));
            toolTip.SetToolTip(btnElemLeftRotate, ApplicationTexts.Global.Text(10400));
            toolTip.SetToolTip(btnElemRightRotate, ApplicationTexts.Global.Text(10401));
            toolTip.SetToolTip(btnAddTextElement, ApplicationTexts.Global.Text(10428));
            toolTip.SetToolTip(btnAdvanced, ApplicationTexts.Global.Text(10430));
            toolTip.SetToolTip(btnUndo, ApplicationTexts.Global.Text(53018));
            toolTip.SetToolTip(btnRedo, ApplicationTexts.Global.Text(53019));

            toolTip.SetToolTip(btnImgAdd, ApplicationTexts.Global.Text(20519));
            toolTip.SetToolTip(btnImgRemove, ApplicationTexts.Global.Text(20520));
            toolTip.SetToolTip(btnImgRRight, ApplicationTexts.Global.Text(10620));
            toolTip.SetToolTip(btnImgRLeft, ApplicationTexts.Global.Text(10621));
            toolTip.SetToolTip(btnImgSort, ApplicationTexts.Global.Text(61131));
            toolTip.SetToolTip(btnImgFilter, ApplicationTexts.Global.Text(61132));
            toolTip.SetToolTip(btnImgRedEye, ApplicationTexts.Global.Text(53001));
        }

        /// <summary>
        /// Sets the project texts for translations.
        /// </summary>
        public void SetApplicationTexts()
        {
            // GetCommandLineArgs puts the executable path at index 0, so args[1] is the first real
            // argument, and the comparison is case-sensitive.
            string[] args = System.Environment.GetCommandLineArgs();
            if ((args.Length > 1) && (args[1] == "WRITETEXTS"))
            {
                // Every dialog is built with its constructor argument set to true
                // (WelcomeScreenDlg uses its parameterless constructor) only so its control texts
                // can be collected; none of them is shown.
                Form[] forms = new Form[] {
					this,
					new WhiteBorderDlg(true),
					new ReorderAlbumDlg(true),
					new AddOutputSetDlg(true),
					new AlbumTypeListDlg(true),
					new CoverSafeAreaDlg(true),
					new CoverSizeSettingDlg(true),
					new CrossPositionDlg(true),
					new DefineAlbumTypeDLG(true),
					new MarginsSettingsDlg(true),
					new MarginTextDlg(true),
					new OutputSetDlg(true),
					new AboutDlg(true),
					new AlbumPageTypeDlg(true),
					new SelectTemplateDlg(true),
					new OpenAlbumDlg(true),
					new LoadOrderDlg(true),
					new UploadToFtpDlg(true),
					new WelcomeScreenDlg(),
					new GeneralConfigDlg(true),
					new EmailConfigDlg(true),
					new MailAttachmentsDlg(true),
					new ZoomDlg(true),
					new NewAlbumDlg(true),
					new SubmitDlg(true),
					new AlbumViewDlg(true),
					new SelectPicturesDlg(true),
					new CoverMakrDlg(true),
					new LockAlbumPagesDlg(true),
					new SearchOrderDlg(true),					
				};

                // Each form's texts are stored under its full type name, which becomes the key
                // used to find that dialog's texts later.
                for (int i = 0; i < forms.Length; i++)
                {
                    GUITexts texts = new GUITexts();
                    texts.GetDialogTexts(forms[i]);
                    ApplicationTexts.Global.AddDialogText(forms[i].GetType().ToString(), texts);
                }

                // The dialog texts are written before the menu texts are gathered; the two go to
                // separate English files.
                ApplicationTexts.Global.WriteDialogTexts(ApplicationTexts.GetEnglishLangFilePath("AlbumMakerDialogs.txt"));

                GUITexts menuTexts = new GUITexts();
                menuTexts.GetMenuTexts(mainMenu);
                ApplicationTexts.Global.AddMenuText("MainMenu", menuTexts);

                ApplicationTexts.Global.WriteMenuTexts(ApplicationTexts.GetEnglishLangFilePath("AlbumMakerMenus.txt"));
            }

            // Dialog and menu texts are read for this application, the shared library and the
            // template maker, and all of them go into the same global text store.
            ApplicationTexts.Global.ReadDialogTexts(ApplicationTexts.GetLangFilePath("AlbumMakerDialogs.txt"));
            ApplicationTexts.Global.ReadDialogTexts(ApplicationTexts.GetLangFilePath("TelbeLiaSharedDialogs.txt"));
            
			ApplicationTexts.Global.ReadMenuTexts(ApplicationTexts.GetLangFilePath("AlbumMakerMenus.txt"));
			ApplicationTexts.Global.ReadMenuTexts(ApplicationTexts.GetLangFilePath("TelbeLiaSharedMenus.txt"));

            ApplicationTexts.Global.ReadDialogTexts(ApplicationTexts.GetLangFilePath("TemplateMakerDialogs.txt"));
			ApplicationTexts.Global.ReadMenuTexts(ApplicationTexts.GetLangFilePath("TemplateMakerMenus.txt"));

            // Menu texts are applied under the same "MainMenu" key used when they were written.
            ApplicationTexts.Global.SetMenuTexts(mainMenu, "MainMenu");
			
			// The tooltips are set only after every language file above has been read.
			InitTooltips();
            // Set fixed (non-translatable) texts here
            
            //Image Banks
            listViewFrames.RightToLeft = RightToLeft.No;
            listViewMasks.RightToLeft = RightToLeft.No;
            listViewEffects.RightToLeft = RightToLeft.No;
            listViewClipart.RightToLeft = RightToLeft.No;
            listViewBG.RightToLeft = RightToLeft.No;

            // top toolbar space
            lblNew.Text = ApplicationTexts.Global.Text(10624);
            // The order label takes a different text for lab users than for other users.
            lblOpen.Text = ApplicationTexts.Global.Text(10625);
            lblLoad.Text = ApplicationTexts.Global.Text(10626);
            if (m_commonData.IsLabUser)
                lblOrder.Text = ApplicationTexts.Global.Text(10632);
            else
                lblOrder.Text = ApplicationTexts.Global.Text(10627);
            lblConfig.Text = ApplicationTexts.Global.Text(10628);
            lblPrice.Text = ApplicationTexts.Global.Text(10629);
            lblSite.Text = ApplicationTexts.Global.Text(10630);
            lblHelp.Text = ApplicationTexts.Global.Text(10631);

            // bottom left - page controls
            if (ApplicationTexts.Global.RightToLeft)
                lblPages.RightToLeft = System.Windows.Forms.RightToLeft.Yes;

            // left menu items we may offer
            toolboxPageLayouts.Text = ApplicationTexts.Global.Text(11051);
            toolboxCliparts.Text = ApplicationTexts.Global.Text(11050);
            toolboxFrames.Text = ApplicationTexts.Global.Text(11052);
            toolboxMasks.Text = ApplicationTexts.Global.Text(11053);
            toolboxEffects.Text = ApplicationTexts.Global.Text(11054);
			toolboxBackgrounds.Text = ApplicationTexts.Global.Text(11073);

			// for re-ordering album
			radEditableCovers.Text = ApplicationTexts.Global.Text(40016);
			radExternalCovers.Text = ApplicationTexts.Global.Text(10555);
        }
        
        /// <summary>
        /// Sets the style of the album maker main form to right to left texts.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // The base parameters are only extended here, so the window keeps every style it
                // already had.
                CreateParams parms = base.CreateParams;

                // DesignMode keeps the designer in left-to-right layout, and the null check keeps
                // the form from failing if it is created before ApplicationTexts.Global exists.
                if (!DesignMode)
                    if ((ApplicationTexts.Global != null) && (ApplicationTexts.Global.RightToLeft))
                        parms.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;

                return parms;
            }
        }

        #region Setup.Register methods
        /// <summary>
        /// Shows the dialog that allows to type unique user number in program setup
        /// </summary>
        protected bool InnerRegisterateEndUser(List<TelbeLia.Objects.ContactData> ownersList, ref string code)
        {
			// owner is captured by the validation delegate below, so a code accepted in the dialog
			// also sets the owner found for it.
			TelbeLia.Objects.ContactData owner = null;

            // With exactly one owner, no dialog is shown: the owner is fetched by its own Number.
            if (ownersList.Count == 1)
            {
                owner = TelbeLia.Utilities.AlbumMakerSetupCreator.GetOwnerData(ownersList, ownersList[0].Number);
            }
            else
            {
                EnterCustomerCodeDlg dlg = new EnterCustomerCodeDlg();
                // The dialog calls this validator with the entered code, and a non-null match both
                // accepts the code and sets owner.
                dlg.ValidateCode = delegate(string numberId)
                {
                    owner = OwnersUtil.GetContactData(ownersList, numberId);

                    return owner != null;
                };

                // The validator may have set owner before the user cancels, so any result other
                // than OK clears it again.
                if (dlg.ShowDialog() != DialogResult.OK)
                    owner = null;
            }

            // On success the owner's number is returned through code, and the owner is copied into
            // the photo-lab data and saved as the lab profile.
            if (owner != null)
            {
                code = owner.Number;

                m_commonData.PhotoLab.Copy(owner);
                m_commonData.SaveLabConfigProfile();
            }

            return (owner != null);
        }

        /// <summary>
        /// Shows the dialog that allows to type unique user number in program setup
        /// </summary>
        /// <returns>True if dialog returned DialogResult.OK</returns>
        protected bool InnerRegisterateEndUser(ref string code)
        {
            // UpdatePrices runs before the dialog because the validator reads
            // m_commonData.Prices.Groups.
            UpdatePrices(false);

			EnterCustomerCodeDlg dlg = new EnterCustomerCodeDlg();            
            dlg.ValidateCode = delegate(string customerCode)
            {
				bool validate = false;

				// Empty codes, missing prices or missing groups all fail validation; otherwise the
				// code must match a customer group.
				if (!string.IsNullOrEmpty(customerCode))
					if ((m_commonData.Prices != null) && (m_commonData.Prices.Groups != null))
						validate = (PricesFile.GetCustomerGroup(customerCode, m_commonData.Prices.Groups) != null);

                return validate;
            };

            bool result = false;

            // The result is assigned inside the condition, so code changes only when the dialog
            // returns OK and otherwise keeps what the caller passed in.
            if (result = (dlg.ShowDialog() == DialogResult.OK))
                code = dlg.CustomerCode;

            return result;
        }

        /// <summary>
        /// Realizes the first setup and registeration if required
        /// </summary>
        /// <returns>True if program is registerated and setup successfully</returns>
        protected bool RegisterateEndUser(ref string code)
        {
            bool result = false;
            List<ContactData> ownersList = null;
            // The owners file is looked for next to the executable.
            string ownersFile = System.IO.Path.Combine(Application.StartupPath, "fck8503.dat");

            // Short-circuit evaluation means LoadOwners runs only if the file exists; a missing
            // file or an empty list falls back to price-group validation.
            if (System.IO.File.Exists(ownersFile) && (ownersList = OwnersUtil.LoadOwners(ownersFile)).Count > 0)
                result = InnerRegisterateEndUser(ownersList, ref code);
            else
                result = InnerRegisterateEndUser(ref code);

            return result;
        }
        #endregion
        public bool Init()
        {
            try
            {
                // m_commonData is wired to this form and the actions manager before anything else,
                // because the later helpers receive the same m_commonData.
                m_commonData.MainForm = this;
                m_actionsManager = new AlbumActionsManager(m_commonData);
                ImageManipulation.Init(this);

                // This block runs only until InstallInitialized is saved as true, so the
                // registration check happens once per installation.
                if (!m_commonData.LocalConfig.InstallInitialized)
                {
                    if (m_commonData.LocalConfig.AskForUserNumber && string.IsNullOrEmpty(m_commonData.CustomerData.Number))
                    {                        
                        // Hiding the splash screen is best effort, and any exception is ignored so
                        // the registration dialog can still appear.
                        try
                        {
                            SplashScreenCtrl.HideSplashScreenCtrl();
                        }
                        catch
                        {
                        }

                        string CustomerID = string.Empty;

                        if (RegisterateEndUser(ref CustomerID))
                        {
                            m_commonData.CustomerData.Number = CustomerID;
                            // The accepted number is written to the user ini file in the startup
                            // folder.
                            ContactDetailsFile.WriteContactData(System.IO.Path.Combine(Application.StartupPath, CommonData.USER_INI_FILE_NAME), m_commonData.CustomerData, true);
                        }
                        else
                        {
                            // finish the application
                            try
                            {
                                // Environment.Exit normally ends the process here, so Close,
                                // Application.Exit and return false run only if Exit throws.
                                System.Environment.Exit(-1);
                            }
                            catch
                            {
                            }

                            Close();
                            Application.Exit();
                            return false;
                        }
                    }

                    // InstallInitialized is also set when no number was needed, for example when
                    // one already exists or asking is turned off.
                    m_commonData.LocalConfig.InstallInitialized = true;
                    m_commonData.LocalConfig.WriteToFile();
                }

                AlbumTypeUtils atu = new AlbumTypeUtils(m_commonData);
                if (atu.ReadPhysicalAlbumsData() == false)
                {
                    // The suffix "3" here and "4" below, with the error text, tell which loading
                    // step failed, since both use the same message.
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(13033) + "3", ApplicationTexts.Global.Text(2));
                    return false;
                }
                // Read template sets
                string errData = "";
                // Template sets are read only after the physical album data has loaded.
                if (atu.ReadTemplateSets(ref errData) == false)
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(13033) + "4 ("+errData+")", ApplicationTexts.Global.Text(2));
                    return false;
                }

                // A false result from CheckForSharedFolder stops initialization without another
                // message here.
                if (CheckForSharedFolder() == false)
                    return false;

                // Only non-lab users initialize the order id manager.
                if (!m_commonData.IsLabUser)
                    // initialize the order id manager
                    OrderIdManager.Init();

                FontEx.InitFontEnumerations();
                // Singleton editing is switched on before the text format dialog is created.
                TextFormatDlgEx.UseSingletonEditing = true;
                TextFormatDlgEx.CreateDialog();

                ImageUtilEx.InitAurigma();                

                // Album loading and saving are bound to picDisplayedPage1.
                m_albumIo = new AlbumMakerIO(m_commonData, picDisplayedPage1);
                m_loadBrowseDialog.RestoreDirectory = true;
                // The load dialog starts in the configured base folder and restores the current
                // directory after it closes.
                m_loadBrowseDialog.InitialDirectory = m_commonData.LocalConfig.BaseFolder;

				m_toolBoxUtil = new AlbumMaker.Utils.MainToolBoxUtils(m_commonData);
				m_editUtil = new EditToolsUtil(m_commonData);
                m_mouseUtils = new MouseEventsUtils(m_commonData);
                // EnableMenus runs after the tool, edit and mouse helpers exist.
                EnableMenus();
                if(m_commonData.IsLabUser)
                {
                    bool bMultiAlbum = false;
                    // Lab users must pass the InitHaspData check, which also reports whether
                    // multi-album mode is allowed.
                    if (GeneralUtils.InitHaspData(ref bMultiAlbum))
                    {                    
                        // Without multi-album mode, the load button and its label are removed from
                        // the toolbar.
                        if (!bMultiAlbum)
                        {
                            RemoveToolbarControl(btnLoad, false);
                            RemoveToolbarControl(lblLoad, true);
                        }
                    }
                    else
                    {
                        // finish the application
                        try
                        {
                            // As in the registration failure path, the lines after Exit run only
                            // if Exit throws.
                            System.Environment.Exit(-1);
                        }
                        catch
                        {
                        }

                        Close();
                        Application.Exit();
                        return false;
                    }
                }
                // Buttons are enabled and application text is displayed only after every earlier
                // step has succeeded.
                EnableButtons();
				DisplayApplicationText();
            }
            catch (Exception err)
            {
                // Any exception during initialization is passed to OnException and reported to the
                // caller as false.
                GeneralUtils.OnException(err);
                return false;             
            }
            return true;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // UI settings are saved first, even if the user later cancels the close.
            SaveUiConfig();

            // should we ask to cacel ongoing FTP operations
            if (m_commonData.FtpManager.Working())
            {
                // The message text depends on whether the running FTP operation is an upload.
                string sMessage = m_commonData.FtpManager.Uploading() ? ApplicationTexts.Global.Text(10234) : ApplicationTexts.Global.Text(10235);
                if (CultureSupport.ShowMessageBox(sMessage + ApplicationTexts.Global.Text(10236), ApplicationTexts.Global.Text(3), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    // Answering No keeps the form open and returns before base.OnClosing, so the
                    // Closing event is not raised.
                    e.Cancel = true;
                    return;
                }
                // Answering Yes cancels the FTP operation before the form goes on closing.
                m_commonData.FtpManager.CancelOperation();
            }

            // should we ask for an unsaved album
            if (m_commonData.DisplayType != DisplayTypes.None)
            {
                // When an item is displayed, the user is offered a save and then the item is
                // closed.
                PromptToSave();
                CloseDisplayedItem();   // cleanup for garbage collection
            }
            // The base Closing event is raised only after the FTP and save prompts have been
            // handled.
            base.OnClosing(e);
        }

        #region Designer-generated code
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not from the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
