/*
 * SubmitDlg is the multi-step order form for an album, and this part covers how it starts and the
 * helpers it relies on. When the form is first shown, OnShown works out whether internet upload
 * may be offered: through the SDK workflow, a repeated order-SDK login, or a general check. It
 * then checks the matching order radio button and shows or hides the contact panel. The static
 * helpers load a bitmap from disk, match an e-mail against a pattern, and build country-name maps
 * from the .NET culture tables. AddCountriesList turns such a map into sorted combo box entries,
 * and CreateParams adds a drop shadow and right-to-left window mirroring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using MPAlbumSDK_lib;

using AlbumMaker.Utils;

using TelbeLia;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Controls;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
    /// <summary>
    /// Dialog to submit an album order
    /// </summary>
    public partial class SubmitDlg : Form
    {
        #region Constants

        /// <summary>
        /// Win32 window class style that gives the top-level window a drop shadow. CreateParams ORs
        /// it into ClassStyle.
        /// </summary>
        private const Int32 CS_DROPSHADOW = 0x00020000;
        /// <summary>
        /// WS_EX_LAYOUTRTL and WS_EX_NOINHERITLAYOUT are ORed together into ExStyle. They mirror
        /// this window's layout without child windows inheriting the mirroring.
        /// </summary>
        private const Int32 WS_EX_LAYOUTRTL = 0x400000; // Right to left mode
        private const Int32 WS_EX_NOINHERITLAYOUT = 0x00100000;

        #endregion

        #region Controls Declarations

        #region Contact Details

        private TableLayoutPanel tableLayoutPanel1;
        private RadioButton radOrderShipment;
        private RadioButton radOrderSelfPickup;
        private Label label25;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tlpFinalPrice;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tlpPayment;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tlpShipment;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel8;
        private ComboBox comboBox1;
        private Label label26;
        private Label label27;
        private TextBox textBox1;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tlpContactDetails;
        private TextBox txtFirstName;
        private ComboBox cmbTitel;
        private ListView ltvSelectedPickupPoint;
        private TableLayoutPanel tlpSelfPickupPoints;
        private Label label28;
        private ListView ltvPickupPoints;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private TableLayoutPanel tableLayoutPanel9;
        private ComboBox cmbSelfPickupPointsTabes;
        private Label lblAsteriskPhone2;
        private Label lblAsteriskNeighborhood;
        private Label lblAsteriskBirthDate;
        private Label lblAsteriskEMail;
        private Label lblShipAsteriskPhtone2;
        private Label lblShipAsteriskEMail;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel13;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel16;
        private TableLayoutPanel tableLayoutPanel15;
        private TableLayoutPanel tableLayoutPanel14;

        #endregion

        /// <summary>
        /// Shared application state. OnShown reads LocalConfig flags, SDKWrapper, OrderSDK and
        /// CustomerData from it.
        /// </summary>
        private Utils.CommonData m_commonData;

        private AlbumPriceData m_albumPriceData;
        private AlbumOrderData m_albumOrderData;
        private Dictionary<Int32, String> m_countriesMap;
        private Int32 m_albumPicNumber;
        private DataSet m_dataSet;
        /// <summary>
        /// Set in OnShown. It decides whether the internet order option is enabled and checked;
        /// otherwise the CD order option is checked.
        /// </summary>
        private Boolean m_allowUploadOrder;
        private Boolean m_phonePayment;
        private Boolean m_showPrices;
        private Boolean m_hidePaymenParamCtrl;
        private Boolean m_hideWebIntegrationCtrl;
        private DateTime m_creditCardExpiryDate;
        /// <summary>
        /// Built from the shared customer data and passed to OrderRoutine_LogIn. Once login
        /// succeeds, its fields are copied into m_customerData.
        /// </summary>
        private OrderRoutineSDK.OrderRoutine_EndUserData m_endUserData;
        private TemplateFileAlbumType m_templateFileAlbumType;
        private Boolean m_externalCover;
        private Bitmap m_defaultAlbumImage;
        private FileTemplateSet m_fileTemplateSet;
        protected Object m_albumCoverData;
        private Int32 m_cdOutputCount;
        private Boolean m_allowSizeChanging;
        private Boolean m_finish;
        private Boolean m_internetPaymentIsStarter;
        private IContainer components;
        private ProgressCtrl progressCtrl1;
        private WizardCtrlPanel wizardCtrlPanel4;
        private WizardCtrlPanel wizardCtrlPanel3;
        private WizardCtrl wizardCtrl1;
        private ImagePushButtonCtrl btnNext;
        private ImagePushButtonCtrl btnPrev;
        private ImagePushButtonCtrl btnHelp;
        private PictureBox pboxTop;
        private PictureBox pboxBottom;
        private AlbumMaker.Controls.MirroredPanel pnlButtons;
        private ToolTip toolTip;
        private Label label1;
        private Label label2;
        private PictureBox pboxAlbumCover;
        private Label lblOrderPriceIncludingTaxesCaption;
        private Label lblColorCorrection;
        private Label lblFinishing;
        private Label lblAlbumCover;
        private Label lblAlbum;
        private ComboBox cmbColorCorrection;
        private ComboBox cmbFinishing;
        private ComboBox cmbAlbumCover;
        public TelbeLiaListView listViewAlbumPages;
        private AlbumMaker.Controls.MirroredPanel pnlSendingOrder;
        private Label label3;
        private RadioButton radCDOrder;
        private PictureBox pboxWebOrderIcon;
        private PictureBox pboxCDOrderIcon;
        private Label lblInternetOrderComment;
        private RadioButton radInternetOrder;
        private AlbumMaker.Controls.MirroredPanel pnlContactDetails;
        private Label label9;
        private TextBox txtState;
        private Label lblState;
        private TextBox txtZipCode;
        private Label lblZipCode;
        private TextBox txtNeighborhood;
        private Label lblNeighborhood;
        private TextBox txtCity;
        private Label lblCity;
        private TextBox txtStreet;
        private Label lblStreet;
        private TextBox txtEMail;
        private Label lblEMail;
        private TextBox txtPhone2;
        private Label lblPhone2;
        private TextBox txtPhone1;
        private Label lblPhone1;
        private TextBox txtLastName;
        private Label lblLastName;
        private Label lblFirstName;
        private Label lblAlbumPriceCaption;
        private Label lblAlbumTypePrice;
        private Label lblOrderPriceIncludingTaxes;
        private Label lblAlbumPrice;
        private Label lblFinishingPrice;
        private Label lblColorCorrectionPrice;
        private Label lblAlbumCoverPrice;
        private Label lblAlbumType;
        private Label lblAlbumDescription;
        private ComboBox cmbCountry;
        private Label lblCountry;
        private ImagePushButtonCtrl btnView;
        private PictureBox pboxLogo;
        private PictureBox pboxButtonsBackground;
        private WizardCtrlPanel wizardCtrlPanel2;
        private TextBox txtComment;
        private Label lblComment;
        private Label lblCopiesPrice;
        private Label lblDiscountsWarning;
        private NumericUpDown numCopies;
        private Label lblAsteriskFirstName;
        private Label lblAsteriskCity;
        private Label lblAsteriskStreet;
        private Label label15;
        private Label lblAsteriskPhone1;
        private Label lblAsteriskLastName;
        private ImageLabelCtrl lblPriceList;
        private Label lblOrderCdPrice;
        private CheckBox chkOrderCd;
        private ListView lstvTaxes;
        private Label lblTaxes;
        private Label lblCopies;
        private ColumnHeader clmnTaxName;
        private ColumnHeader clmnTaxValue;
        private Label lblOrderPrice;
        private Label lblOrderPriceCaption;
        private TextBox txtCdCount;
        private Label lblBirthDate;
        private DateTimePicker dtpBirthDate;
        private Label lblAsteriskCountry;
        private Label lblAsteriskState;
        private Label lblAsteriskZipCode;
        private WizardCtrlPanel wizardCtrlPanel5;
        private WizardCtrlPanel wizardCtrlPanel6;
        private Label lblShipAsteriskCountry;
        private Label lblShipAsteriskState;
        private Label lblShipAsteriskZipCode;
        private Label lblShipAsteriskCity;
        private Label lblAsteriskShipmentMethod;
        private Label lblShipAsteriskCopyes;
        private Label lblShipAsteriskStreet;
        private Label lblShipAsteriskPhone1;
        private Label lblShipAsteriskLastName;
        private Label lblShipAsteriskFirstName;
        private Label lblShipmentMethod;
        private ComboBox cmbShipCountry;
        private Label lblCopiesCount;
        private Label lblShipCountry;
        private ComboBox cmbShipmentMethod;
        private TextBox txtShipState;
        private ComboBox cmbShipCopyes;
        private Label lblShipState;
        private Label lblShipCopyes;
        private TextBox txtShipZipCode;
        private Label lblShipZipCode;
        private ComboBox cmbShipment;
        private TextBox txtShipNeighborhood;
        private Label lblShipNeighborhood;
        private Label lblShipShipmentTag;
        private TextBox txtShipCity;
        private Label lblShipFirstName;
        private Label lblShipCity;
        private TextBox txtShipFirstName;
        private TextBox txtShipStreet;
        private Label lblShipLastName;
        private Label lblShipStreet;
        private TextBox txtShipLastName;
        private TextBox txtShipEMail;
        private Label lblShipPhone1;
        private Label lblShipEMail;
        private TextBox txtShipPhone1;
        private TextBox txtShipPhone2;
        private Label lblShipPhone2;
        private AlbumMaker.Controls.MirroredPanel pnlPayment;
        private Label lblOrderPaymentCaption;
        private Label lblExplain;
        private Label lblFinOrderPrice;
        private Label lblFinOrderPriceCaption;
        private ListView lstvFinTaxes;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Label lblFinTaxes;
        private Label lblFinOrderPriceIncludingTaxes;
        private Label lblFinOrderPriceIncludingTaxesCaption;
        private Label lblFinTotalPrice;
        private Label lblFinShipmentPrice;
        private Label lblFinShipmentPriceCaption;
        private Label lblFinTotalPriceCaption;
        private AlbumMaker.Controls.MirroredPanel pnlCreditCardDetails;
        private Label label48;
        private TextBox txtCreditCardNumber;
        private Label label49;
        private ComboBox cmbExtDateYear;
        private ComboBox cmbExpDateMonth;
        private RadioButton radCreditCardPayment;
        private RadioButton radPhonePayment;
        private ImageLabelCtrl lblShipPriceList;
        private PictureBox pboxCreditCardPaymentIcon;
        private ImageLabelCtrl lblPriceList2;
        private PictureBox pboxPhonePaymentIcon;
        private WebBrowser webBrowser2;
        private Label lblFinalPriceCaption;
        private WizardCtrlPanel wizardCtrlPanel1;
        private CheckBox chkDontShowExplanationScreen;
        private WebBrowser webBrowser1;
        private Label label23;

        #endregion

        #region Windows Events

        protected override void OnShown(EventArgs e)
        {
            // SdkWorkflow takes precedence over OrderSDK: when both are set, internet upload is
            // allowed without logging in and the saved contact details are left untouched. The
            // payment component is started here, before SubmitOrder calls Send, Pay and Confirm.
            if (m_commonData.LocalConfig.SdkWorkflow)
            {
                m_commonData.SDKWrapper.Init();
                m_allowUploadOrder = true;
            }
            else if (m_commonData.LocalConfig.OrderSDK)
            {
                // The end-user record is seeded from the currently saved customer data, so the
                // login starts with the details the user already has.
                m_endUserData = new OrderRoutineSDK.OrderRoutine_EndUserData(m_commonData.CustomerData.Number,
                        m_commonData.CustomerData.Titel, m_commonData.CustomerData.FirstName,
                        m_commonData.CustomerData.MiddleName, m_commonData.CustomerData.LastName,
                        m_commonData.CustomerData.BirthDate, m_commonData.CustomerData.Phone,
                        m_commonData.CustomerData.Cellular, m_commonData.CustomerData.Fax, m_commonData.CustomerData.Email,
                        m_commonData.CustomerData.Street, m_commonData.CustomerData.StreetNumber,
                        m_commonData.CustomerData.City, m_commonData.CustomerData.ZipCode, m_commonData.CustomerData.State,
                        m_commonData.CustomerData.Country);
                // The assignment inside the condition stores each login result, so on leaving the
                // loop m_allowUploadOrder shows whether the last attempt succeeded. A failed
                // attempt asks the user; a Retry answer loops and calls OrderRoutine_LogIn again.
                while (!(m_allowUploadOrder = m_commonData.OrderSDK.OrderRoutine_LogIn(m_endUserData)))
                {
                    AskUserDlg askUserDlg;
                    DialogResult dialogResult;

                    // This value is always overwritten by ShowDialog before it is read.
                    dialogResult = DialogResult.Cancel;
                    askUserDlg   = new AskUserDlg(ApplicationTexts.Global.Text(54002), ApplicationTexts.Global.Text(54000),
                        true, ApplicationTexts.Global.Text(54001), true, ApplicationTexts.Global.Text(53608), true);
                    if ((dialogResult = askUserDlg.ShowDialog()) != DialogResult.Retry)
                    {
                        // A Yes answer leaves the loop with m_allowUploadOrder still false, so the
                        // dialog carries on with upload disabled instead of closing.
                        if (dialogResult == DialogResult.Yes)
                        {
                            break;
                        }
                        else
                        {
                            // Any answer other than Retry or Yes closes the form. It returns
                            // before base.OnShown, so the Shown event is not raised on this path.
                            m_confirmClosing = true;
                            Close();
                            return;
                        }
                    }
                }
                // True only when a login attempt succeeded. The end-user fields are then copied
                // into m_customerData. Note the renamed pairs: Phone1 becomes Phone, Phone2
                // becomes Cellular, and Neighborhood becomes StreetNumber.
                if (m_allowUploadOrder)
                {
                    String contactDetailsFileName;

                    m_customerData.Number        = m_endUserData.UserId;
                    m_customerData.FirstName     = m_endUserData.FirstName;
                    m_customerData.MiddleName    = m_endUserData.MiddleName;
                    m_customerData.LastName      = m_endUserData.LastName;
                    m_customerData.BirthDate     = m_endUserData.BirthDate;

                    m_customerData.Phone         = m_endUserData.Phone1;
                    m_customerData.Cellular      = m_endUserData.Phone2;
                    m_customerData.Fax           = m_endUserData.Fax;
                    m_customerData.Email         = m_endUserData.Email;

                    m_customerData.StreetNumber  = m_endUserData.Neighborhood;
                    m_customerData.Street        = m_endUserData.Street;
                    m_customerData.City          = m_endUserData.City;
                    m_customerData.ZipCode       = m_endUserData.ZipCode;
                    m_customerData.State         = m_endUserData.State;
                    m_customerData.Country       = m_endUserData.Country;

                    // The contact file is kept next to the executable under the name
                    // CommonData.USER_INI_FILE_NAME.
                    contactDetailsFileName = Path.Combine(Application.StartupPath, CommonData.USER_INI_FILE_NAME);

                    // The new details are written to the file and then read back into
                    // m_commonData.CustomerData, so the shared customer data matches what was
                    // saved.
                    ContactDetailsFile.WriteContactData(contactDetailsFileName, m_customerData, true);
                    ContactDetailsFile.ReadContactData(contactDetailsFileName, m_commonData.CustomerData, true);

                    // The contact panel is disabled so the details that came from the login cannot
                    // be edited here. FillUserData then shows them in the form.
                    pnlContactDetails.Enabled = false;
                    FillUserData();
                }
            }
            else
            {
                // Without either SDK flag, the general upload check alone decides whether the
                // internet order may be offered.
                m_allowUploadOrder = GeneralUtils.AllowOrderUpload();
            }

            (m_allowUploadOrder ? radInternetOrder : radCDOrder).Checked = true;
            // This chained assignment gives all three the same value. When upload is not allowed,
            // the internet radio button and its icon are disabled and the comment label is hidden.
            radInternetOrder.Enabled = pboxWebOrderIcon.Enabled = lblInternetOrderComment.Visible = m_allowUploadOrder;

            // Visibility comes only from the UserDetails config flag. It is separate from the
            // Enabled state set after a successful login, so the panel may be visible but
            // read-only.
            pnlContactDetails.Visible = m_commonData.LocalConfig.UserDetails;

            // The base call comes last, so Shown handlers see the final radio button and panel
            // state.
            base.OnShown(e);
        }

        #endregion

        #region Private and Protected Static Methods

        /// <summary>
        /// Returns null when the file does not exist, when loading throws (the exception is
        /// swallowed), or when the decoded image is not a Bitmap, for example a metafile.
        /// </summary>
        protected static Bitmap CreateImage(string filePath)
        {
            Bitmap bitMap;

            bitMap = null;
            if (File.Exists(filePath))
            {
                FileStream fs;

                fs = null;
                try
                {
                    // The pixels are copied into a new Bitmap, which does not need the stream closed
                    // below. FileShare.Read lets other readers open the file during the load.
                    using (Image image = Bitmap.FromStream(fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                    {
                        // The using block disposes the decoded image, so only the copy is returned
                        // to the caller.
                        bitMap = image is Bitmap ? new Bitmap(image) : null;
                    }
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    // fs is null only when opening the stream threw. In that case there is nothing
                    // to close.
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
            return bitMap;
        }

        /// <summary>
        /// Surrounding whitespace is ignored, and a blank input returns false. Trim is called
        /// before the empty check, so email must not be null. The match uses m_matchEmailPattern
        /// and ignores case.
        /// </summary>
        protected static Boolean IsEmail(string email)
        {
            if (!String.IsNullOrEmpty(email = email.Trim()))
            {
                return Regex.IsMatch(email, m_matchEmailPattern, RegexOptions.IgnoreCase);
            }
            return false;
        }
        #endregion

        #region Public Properties and Methods

        /// <summary>
        /// The extra styles are applied only at runtime, not in the designer. Mirroring is added
        /// only when the global application texts exist and are marked right-to-left; in that case
        /// the RightToLeft property is also set so WinForms text alignment matches.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams prms;

                prms = base.CreateParams;
                if (!this.DesignMode)
                {
                    prms.ClassStyle |= CS_DROPSHADOW;
                    if (ApplicationTexts.Global != null && ApplicationTexts.Global.RightToLeft)
                    {
                        prms.ExStyle |= (WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT);
                        RightToLeft = RightToLeft.Yes;
                    }
                }
                return prms;
            }
        }

        /// <summary>
        /// Reports m_uploadOrder, which is a separate field from m_allowUploadOrder.
        /// </summary>
        public bool UploadOrder
        {
            get
            {
                return m_uploadOrder;
            }
        }

        public Boolean PhonePayment
        {
            get
            {
                return m_phonePayment;
            }
        }

        /// <summary>
        /// Maps each region's GeoId to one name for every region reachable from a specific .NET
        /// Framework culture. The name kind depends on nameType; any other NameType value stores an
        /// empty string.
        /// </summary>
        public static Dictionary<Int32, String> GetCountriesMap(NameType nameType)
        {
            Dictionary<Int32, String> map;
            CultureInfo[] allCultures;

            map = new Dictionary<Int32, String>();
            allCultures = CultureInfo.GetCultures(CultureTypes.FrameworkCultures);
            foreach (CultureInfo ci in allCultures)
            {
                RegionInfo ri;

                // 0x7F is the invariant culture LCID, which has no region.
                if (ci.LCID == 0x00007F)
                {
                    continue;
                }
                // Neutral cultures are skipped because RegionInfo needs a specific culture.
                if (!ci.IsNeutralCulture)
                {
                    ri = new RegionInfo(ci.LCID);
                    // Regions whose English name contains "(Former)" are left out. Several
                    // cultures share one region; for example, en-CA and fr-CA both give Canada. In
                    // that case the first culture in enumeration order fixes the entry, and later
                    // duplicates are ignored.
                    if (!ri.EnglishName.Contains("(Former)") && !map.ContainsKey(ri.GeoId))
                    {
                        String countryName;

                        countryName = String.Empty;
                        switch (nameType)
                        {
                            case NameType.NativeName:
                                countryName = ri.NativeName;
                                break;

                            case NameType.EnglishName:
                                countryName = ri.EnglishName;
                                break;

                            case NameType.DisplayName:
                                countryName = ri.DisplayName;
                                break;
                        }
                        map.Add(ri.GeoId, countryName);
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// Returns the first specific culture whose neutral parent's English or native name equals
        /// lang, ignoring case. For example, "French" or "français" returns the first fr-* culture
        /// in enumeration order. Returns null if no culture matches.
        /// </summary>
        public static CultureInfo FindFirstCulture(string lang)
        {
            CultureInfo ci;
            CultureInfo[] allCultures;

            ci = null;
            allCultures = CultureInfo.GetCultures(CultureTypes.FrameworkCultures);
            foreach (CultureInfo ci1 in allCultures)
            {
                if (!ci1.IsNeutralCulture && ci1.Parent != null && ci1.Parent.IsNeutralCulture)
                {

                    if (String.Compare(ci1.Parent.EnglishName, lang, true, CultureInfo.InvariantCulture) == 0)
                    {
                        ci = ci1;
                        break;
                    }

                    if (String.Compare(ci1.Parent.NativeName, lang, true, CultureInfo.InvariantCulture) == 0)
                    {
                        ci = ci1;
                        break;
                    }
                }
            }
            return ci;
        }

        /// <summary>
        /// Builds a display-name map in the language named by uiLang. Both thread cultures are
        /// switched to the matching culture for the call, because RegionInfo.DisplayName follows
        /// the current UI culture, and are then restored.
        /// </summary>
        public static Dictionary<Int32, String> GetCountriesMap(String uiLang)
        {
            CultureInfo ci;
            Dictionary<Int32, String> map;
            CultureInfo tempCultureInfo;
            CultureInfo tempUICultureInfo;

            map               = null;
            ci                = FindFirstCulture(uiLang);
            tempUICultureInfo = Thread.CurrentThread.CurrentUICulture;
            tempCultureInfo   = Thread.CurrentThread.CurrentCulture;
            // When FindFirstCulture finds no match, the cultures are left unchanged. The names
            // then come out in the thread's existing UI culture.
            if (ci != null)
            {
                Thread.CurrentThread.CurrentUICulture = ci;
                Thread.CurrentThread.CurrentCulture   = ci;
            }
            map = AlbumMaker.Dialogs.SubmitDlg.GetCountriesMap(NameType.DisplayName);
            if (ci != null)
            {
                Thread.CurrentThread.CurrentUICulture = tempUICultureInfo;
                Thread.CurrentThread.CurrentCulture   = tempCultureInfo;
            }
            return map;
        }

        #endregion

        /// <summary>
        /// Only the names are added, sorted with the current culture's string comparison. GeoIds
        /// are not kept in the combo, and existing items are not cleared first.
        /// </summary>
        private void AddCountriesList(ComboBox compboBox, Dictionary<Int32, String> countriesMap)
        {
            String[] countries;

            countries = new String[countriesMap.Values.Count];
            countriesMap.Values.CopyTo(countries, 0);
            Array.Sort<String>(countries);

            compboBox.Items.AddRange(countries);
        }
    }
}
