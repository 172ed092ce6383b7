using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using TelbeLia.Files;
using TelbeLia.Utilities;

namespace TelbeLia.Objects
{
	/// <summary>
	/// The client's local settings, kept in AlbumMaker.ini next to the program: album folder,
	/// language, web pages, what the order wizard offers and asks, and how orders are paid.
	/// Init reads the file and remembers it for WriteToFile; a key that is absent keeps its
	/// default. Sections: GENERAL, URLS, EXPLANATION, ORDER, CUSTOMER, PAYMENT.
	/// </summary>
	public class LocalCommonData
	{
		protected string m_fileName = string.Empty;
		protected string m_baseFolder = "Albums";
		protected string m_baseSubmitFolder = string.Empty;
		protected string m_lang = "English";
		protected int m_maxImgSize = 1024;
		protected bool m_installInitialized = false;
		protected bool m_askForUserNumber = false;
		protected bool m_enableAdvancedMode = false;
		protected bool m_allowFlashPreview = false;
		protected bool m_photoshareWorkflow = false;
		protected bool m_allowFacebook = false;
		protected bool m_allowRedEyeCorrection = false;
		protected bool m_allowColorCorrection = false;
		protected string m_lastConfigName = string.Empty;
		protected string m_lastPricesName = string.Empty;
		protected string m_downloadedConfigName = string.Empty;
		protected string m_pricesURL = string.Empty;
		protected string m_shipmentPricesURL = string.Empty;
		protected string m_contentURL = string.Empty;
		protected string m_demoURL = string.Empty;
		protected string m_welcomeURL = string.Empty;
		protected bool m_externalBrowser = false;
		protected bool m_displayCreateExplanationScreen = false;
		protected bool m_displayOrderExplanationScreen = false;
		protected string m_createExplanationFile = string.Empty;
		protected string m_orderExplanationFile = string.Empty;
		protected bool m_hidePrice = false;
		protected bool m_hideShipmentPrice = false;
		protected bool m_calcutateTaxes = false;
		protected string m_taxName = string.Empty;
		protected float m_taxRate = 0f;
		protected bool m_displayCDOutput = false;
		protected bool m_displayColorCorrection = false;
		protected bool m_allowOrderShipment = false;
		protected bool m_allowMultipleShipment = false;
		protected bool m_allowOrderSelfPickup = false;
		protected bool m_allowOrderSelfPickupPoints = false;
		protected bool m_userDetails = true;
		protected bool m_useTitleNames = false;
		protected bool m_displayCountriesList = false;
		protected bool m_mandatoryBirthDate = false;
		protected bool m_mandatoryCountry = false;
		protected bool m_mandatoryState = false;
		protected bool m_mandatoryZipCode = false;
		protected bool m_mandatoryPhone2 = false;
		protected bool m_allowCreditCardPayment = false;
		protected bool m_allowPhonePayment = false;
		protected bool m_allowUploadOnPhonePayment = false;
		protected bool m_continueOnPaymentFailure = false;
		protected string m_paymentSupplier = string.Empty;
		protected string m_paymentSupplierCode = string.Empty;
		protected bool m_sdkWorkflow = false;
		protected bool m_orderSDK = false;
		protected bool m_encryptSDK = false;
		protected bool m_ftpPay = false;
		protected string m_ftpPayDir = string.Empty;
		protected string m_ftpPayResultDir = string.Empty;
		protected string m_ftpPayUrl = string.Empty;
		protected List<string> m_titles = new List<string>();

		/// <summary>
		/// Reads the settings from file and remembers it as the file WriteToFile writes.
		/// </summary>
		/// <returns>false when the file does not exist</returns>
		public bool Init(string file)
		{
			m_fileName = file;
			return ReadFromFile(file);
		}

		/// <summary>
		/// Reads the settings from file; absent keys keep their current values.
		/// </summary>
		/// <returns>false when the file does not exist</returns>
		public bool ReadFromFile(string file)
		{
			if (string.IsNullOrEmpty(file) || !File.Exists(file))
			{
				return false;
			}
			m_baseFolder = AlbumMakerCommonConfig.ReadString("GENERAL", "BASE_FOLDER", m_baseFolder, file);
			m_baseSubmitFolder = AlbumMakerCommonConfig.ReadString("GENERAL", "BASE_SUBMIT_FOLDER", m_baseSubmitFolder, file);
			m_lang = AlbumMakerCommonConfig.ReadString("GENERAL", "LANG", m_lang, file);
			m_maxImgSize = AlbumMakerCommonConfig.ReadInt("GENERAL", "MAX_IMG_SIZE", m_maxImgSize, file);
			m_installInitialized = ReadBool("GENERAL", "INSTALL_INITIALIZED", m_installInitialized, file);
			m_askForUserNumber = ReadBool("GENERAL", "ASK_FOR_USER_NUMBER", m_askForUserNumber, file);
			m_enableAdvancedMode = ReadBool("GENERAL", "ENABLE_ADVANCED_MODE", m_enableAdvancedMode, file);
			m_allowFlashPreview = ReadBool("GENERAL", "ALLOW_FLASH_PREVIEW", m_allowFlashPreview, file);
			m_photoshareWorkflow = ReadBool("GENERAL", "PHOTOSHARE_WORKFLOW", m_photoshareWorkflow, file);
			m_allowRedEyeCorrection = ReadBool("GENERAL", "ALLOW_RED_EYE_CORRECTION", m_allowRedEyeCorrection, file);
			m_allowColorCorrection = ReadBool("GENERAL", "ALLOW_COLOR_CORRECTION", m_allowColorCorrection, file);
			m_lastConfigName = AlbumMakerCommonConfig.ReadString("GENERAL", "LAST_CONFIG_NAME", m_lastConfigName, file);
			m_lastPricesName = AlbumMakerCommonConfig.ReadString("GENERAL", "LAST_PRICES_NAME", m_lastPricesName, file);
			m_downloadedConfigName = AlbumMakerCommonConfig.ReadString("GENERAL", "DOWNLOADED_CONFIG_NAME", m_downloadedConfigName, file);
			m_pricesURL = AlbumMakerCommonConfig.ReadString("URLS", "PRICES_URL", m_pricesURL, file);
			m_shipmentPricesURL = AlbumMakerCommonConfig.ReadString("URLS", "SHIPMENT_PRICES_URL", m_shipmentPricesURL, file);
			m_contentURL = AlbumMakerCommonConfig.ReadString("URLS", "CONTENT_URL", m_contentURL, file);
			m_demoURL = AlbumMakerCommonConfig.ReadString("URLS", "DEMO_URL", m_demoURL, file);
			m_welcomeURL = AlbumMakerCommonConfig.ReadString("URLS", "WELCOME_URL", m_welcomeURL, file);
			m_externalBrowser = ReadBool("URLS", "EXTERNAL_BROWSER", m_externalBrowser, file);
			m_displayCreateExplanationScreen = ReadBool("EXPLANATION", "CREATE_SCREEN", m_displayCreateExplanationScreen, file);
			m_displayOrderExplanationScreen = ReadBool("EXPLANATION", "ORDER_SCREEN", m_displayOrderExplanationScreen, file);
			m_createExplanationFile = AlbumMakerCommonConfig.ReadString("EXPLANATION", "CREATE_FILE", m_createExplanationFile, file);
			m_orderExplanationFile = AlbumMakerCommonConfig.ReadString("EXPLANATION", "ORDER_FILE", m_orderExplanationFile, file);
			m_hidePrice = ReadBool("ORDER", "HIDE_PRICE", m_hidePrice, file);
			m_hideShipmentPrice = ReadBool("ORDER", "HIDE_SHIPMENT_PRICE", m_hideShipmentPrice, file);
			m_calcutateTaxes = ReadBool("ORDER", "CALCULATE_TAXES", m_calcutateTaxes, file);
			m_taxName = AlbumMakerCommonConfig.ReadString("ORDER", "TAX_NAME", m_taxName, file);
			m_taxRate = ReadFloat("ORDER", "TAX_RATE", m_taxRate, file);
			m_displayCDOutput = ReadBool("ORDER", "DISPLAY_CD_OUTPUT", m_displayCDOutput, file);
			m_displayColorCorrection = ReadBool("ORDER", "DISPLAY_COLOR_CORRECTION", m_displayColorCorrection, file);
			m_allowOrderShipment = ReadBool("ORDER", "ALLOW_ORDER_SHIPMENT", m_allowOrderShipment, file);
			m_allowMultipleShipment = ReadBool("ORDER", "ALLOW_MULTIPLE_SHIPMENT", m_allowMultipleShipment, file);
			m_allowOrderSelfPickup = ReadBool("ORDER", "ALLOW_ORDER_SELF_PICKUP", m_allowOrderSelfPickup, file);
			m_allowOrderSelfPickupPoints = ReadBool("ORDER", "ALLOW_ORDER_SELF_PICKUP_POINTS", m_allowOrderSelfPickupPoints, file);
			m_userDetails = ReadBool("CUSTOMER", "USER_DETAILS", m_userDetails, file);
			m_useTitleNames = ReadBool("CUSTOMER", "USE_TITLE_NAMES", m_useTitleNames, file);
			m_displayCountriesList = ReadBool("CUSTOMER", "DISPLAY_COUNTRIES_LIST", m_displayCountriesList, file);
			m_mandatoryBirthDate = ReadBool("CUSTOMER", "MANDATORY_BIRTH_DATE", m_mandatoryBirthDate, file);
			m_mandatoryCountry = ReadBool("CUSTOMER", "MANDATORY_COUNTRY", m_mandatoryCountry, file);
			m_mandatoryState = ReadBool("CUSTOMER", "MANDATORY_STATE", m_mandatoryState, file);
			m_mandatoryZipCode = ReadBool("CUSTOMER", "MANDATORY_ZIP_CODE", m_mandatoryZipCode, file);
			m_mandatoryPhone2 = ReadBool("CUSTOMER", "MANDATORY_PHONE2", m_mandatoryPhone2, file);
			m_allowCreditCardPayment = ReadBool("PAYMENT", "ALLOW_CREDIT_CARD_PAYMENT", m_allowCreditCardPayment, file);
			m_allowPhonePayment = ReadBool("PAYMENT", "ALLOW_PHONE_PAYMENT", m_allowPhonePayment, file);
			m_allowUploadOnPhonePayment = ReadBool("PAYMENT", "ALLOW_UPLOAD_ON_PHONE_PAYMENT", m_allowUploadOnPhonePayment, file);
			m_continueOnPaymentFailure = ReadBool("PAYMENT", "CONTINUE_ON_PAYMENT_FAILURE", m_continueOnPaymentFailure, file);
			m_paymentSupplier = AlbumMakerCommonConfig.ReadString("PAYMENT", "PAYMENT_SUPPLIER", m_paymentSupplier, file);
			m_paymentSupplierCode = AlbumMakerCommonConfig.ReadString("PAYMENT", "PAYMENT_SUPPLIER_CODE", m_paymentSupplierCode, file);
			m_sdkWorkflow = ReadBool("PAYMENT", "SDK_WORKFLOW", m_sdkWorkflow, file);
			m_orderSDK = ReadBool("PAYMENT", "ORDER_SDK", m_orderSDK, file);
			m_encryptSDK = ReadBool("PAYMENT", "ENCRYPT_SDK", m_encryptSDK, file);
			m_ftpPay = ReadBool("PAYMENT", "FTP_PAY", m_ftpPay, file);
			m_ftpPayDir = AlbumMakerCommonConfig.ReadString("PAYMENT", "FTP_PAY_DIR", m_ftpPayDir, file);
			m_ftpPayResultDir = AlbumMakerCommonConfig.ReadString("PAYMENT", "FTP_PAY_RESULT_DIR", m_ftpPayResultDir, file);
			m_ftpPayUrl = AlbumMakerCommonConfig.ReadString("PAYMENT", "FTP_PAY_URL", m_ftpPayUrl, file);
			m_titles = new List<string>(AlbumMakerCommonConfig.ReadString("CUSTOMER", "TITLES", string.Join(";", m_titles.ToArray()), file).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
			return true;
		}

		/// <summary>
		/// Writes the settings the program changes (language, install flag, last configuration,
		/// prices and content names) back to the file given to Init.
		/// </summary>
		/// <returns>false when Init was not called</returns>
		public bool WriteToFile()
		{
			if (string.IsNullOrEmpty(m_fileName))
			{
				return false;
			}
			Win32Api.WritePrivateProfileString("GENERAL", "LANG", m_lang, m_fileName);
			Win32Api.WritePrivateProfileString("GENERAL", "INSTALL_INITIALIZED", m_installInitialized ? "1" : "0", m_fileName);
			Win32Api.WritePrivateProfileString("GENERAL", "LAST_CONFIG_NAME", m_lastConfigName, m_fileName);
			Win32Api.WritePrivateProfileString("GENERAL", "LAST_PRICES_NAME", m_lastPricesName, m_fileName);
			Win32Api.WritePrivateProfileString("GENERAL", "DOWNLOADED_CONFIG_NAME", m_downloadedConfigName, m_fileName);
			return true;
		}

		/// <summary>
		/// Full path of the new album wizard's explanation page (EXPLANATION CREATE_FILE, looked
		/// up in the language folder unless rooted).
		/// </summary>
		/// <returns>true when the file is named and exists</returns>
		public bool GetCreateExplanationFileName(ref string fileName)
		{
			return GetExplanationFileName(m_createExplanationFile, ref fileName);
		}

		/// <summary>
		/// Full path of the order wizard's explanation page (EXPLANATION ORDER_FILE, looked up in
		/// the language folder unless rooted).
		/// </summary>
		/// <returns>true when the file is named and exists</returns>
		public bool GetOrderExplanationFileName(ref string fileName)
		{
			return GetExplanationFileName(m_orderExplanationFile, ref fileName);
		}

		protected bool GetExplanationFileName(string name, ref string fileName)
		{
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}
			string path = Path.IsPathRooted(name) ? name : Path.Combine(ApplicationTexts.GetLangFolderPath(m_lang), name);
			if (!File.Exists(path))
			{
				return false;
			}
			fileName = path;
			return true;
		}

		protected static bool ReadBool(string section, string key, bool defaultValue, string file)
		{
			return AlbumMakerCommonConfig.ReadInt(section, key, defaultValue ? 1 : 0, file) != 0;
		}

		protected static float ReadFloat(string section, string key, float defaultValue, string file)
		{
			float value;
			return float.TryParse(AlbumMakerCommonConfig.ReadString(section, key, string.Empty, file), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Folder of the album orders (in the file, relative to the program folder).
		/// </summary>
		public string BaseFolder
		{
			get { return m_baseFolder; }
			set { m_baseFolder = value; }
		}
		/// <summary>
		/// Folder the orders to send are saved in.
		/// </summary>
		public string BaseSubmitFolder
		{
			get { return m_baseSubmitFolder; }
		}
		/// <summary>
		/// Language of the client (name of its folder under Lang).
		/// </summary>
		public string Lang
		{
			get { return m_lang; }
			set { m_lang = value; }
		}
		/// <summary>
		/// Longest side, in pixels, of the low-res copies of pictures and backgrounds.
		/// </summary>
		public int MaxImgSize
		{
			get { return m_maxImgSize; }
			set { m_maxImgSize = value; }
		}
		/// <summary>
		/// True once the first start after installation is done.
		/// </summary>
		public bool InstallInitialized
		{
			get { return m_installInitialized; }
			set { m_installInitialized = value; }
		}
		/// <summary>
		/// Ask for the customer code at the first start.
		/// </summary>
		public bool AskForUserNumber
		{
			get { return m_askForUserNumber; }
		}
		/// <summary>
		/// Offer the advanced editing mode to clients.
		/// </summary>
		public bool EnableAdvancedMode
		{
			get { return m_enableAdvancedMode; }
		}
		/// <summary>
		/// Offer the flash preview of the album to clients.
		/// </summary>
		public bool AllowFlashPreview
		{
			get { return m_allowFlashPreview; }
		}
		/// <summary>
		/// Pictures may be taken from the photo-sharing service.
		/// </summary>
		public bool PhotoshareWorkflow
		{
			get { return m_photoshareWorkflow; }
			set { m_photoshareWorkflow = value; }
		}
		/// <summary>
		/// Pictures may be taken from Facebook (set at start from the licence, not kept in the file).
		/// </summary>
		public bool AllowFacebook
		{
			get { return m_allowFacebook; }
			set { m_allowFacebook = value; }
		}
		/// <summary>
		/// Offer red-eye correction to clients.
		/// </summary>
		public bool AllowRedEyeCorrection
		{
			get { return m_allowRedEyeCorrection; }
		}
		/// <summary>
		/// Offer color correction to clients.
		/// </summary>
		public bool AllowColorCorrection
		{
			get { return m_allowColorCorrection; }
		}
		/// <summary>
		/// File name of the last configuration loaded.
		/// </summary>
		public string LastConfigName
		{
			get { return m_lastConfigName; }
			set { m_lastConfigName = value; }
		}
		/// <summary>
		/// File name of the last price update loaded.
		/// </summary>
		public string LastPricesName
		{
			get { return m_lastPricesName; }
			set { m_lastPricesName = value; }
		}
		/// <summary>
		/// File name of the last content update downloaded.
		/// </summary>
		public string DownloadedConfigName
		{
			get { return m_downloadedConfigName; }
			set { m_downloadedConfigName = value; }
		}
		/// <summary>
		/// Page of the price list.
		/// </summary>
		public string PricesURL
		{
			get { return m_pricesURL; }
		}
		/// <summary>
		/// Page of the shipment prices.
		/// </summary>
		public string ShipmentPricesURL
		{
			get { return m_shipmentPricesURL; }
		}
		/// <summary>
		/// Page of more content (products).
		/// </summary>
		public string ContentURL
		{
			get { return m_contentURL; }
		}
		/// <summary>
		/// Page of the demo.
		/// </summary>
		public string DemoURL
		{
			get { return m_demoURL; }
		}
		/// <summary>
		/// Page shown at start.
		/// </summary>
		public string WelcomeURL
		{
			get { return m_welcomeURL; }
		}
		/// <summary>
		/// Open the payment page in the external browser.
		/// </summary>
		public bool ExternalBrowser
		{
			get { return m_externalBrowser; }
		}
		/// <summary>
		/// Show the explanation page of the new album wizard.
		/// </summary>
		public bool DisplayCreateExplanationScreen
		{
			get { return m_displayCreateExplanationScreen; }
		}
		/// <summary>
		/// Show the explanation page of the order wizard.
		/// </summary>
		public bool DisplayOrderExplanationScreen
		{
			get { return m_displayOrderExplanationScreen; }
		}
		/// <summary>
		/// Hide every price.
		/// </summary>
		public bool HidePrice
		{
			get { return m_hidePrice; }
		}
		/// <summary>
		/// Hide the shipment price.
		/// </summary>
		public bool HideShipmentPrice
		{
			get { return m_hideShipmentPrice; }
		}
		/// <summary>
		/// Add the tax (TaxName, TaxRate) to the order price.
		/// </summary>
		public bool CalcutateTaxes
		{
			get { return m_calcutateTaxes; }
		}
		/// <summary>
		/// Name of the tax shown in the order.
		/// </summary>
		public string TaxName
		{
			get { return m_taxName; }
		}
		/// <summary>
		/// Tax in percent of the order price.
		/// </summary>
		public float TaxRate
		{
			get { return m_taxRate; }
		}
		/// <summary>
		/// Offer CDs of the album's pictures.
		/// </summary>
		public bool DisplayCDOutput
		{
			get { return m_displayCDOutput; }
		}
		/// <summary>
		/// Offer color correction in the order.
		/// </summary>
		public bool DisplayColorCorrection
		{
			get { return m_displayColorCorrection; }
		}
		/// <summary>
		/// The order may be shipped.
		/// </summary>
		public bool AllowOrderShipment
		{
			get { return m_allowOrderShipment; }
		}
		/// <summary>
		/// Each copy may be shipped to another address.
		/// </summary>
		public bool AllowMultipleShipment
		{
			get { return m_allowMultipleShipment; }
		}
		/// <summary>
		/// The order may be picked up.
		/// </summary>
		public bool AllowOrderSelfPickup
		{
			get { return m_allowOrderSelfPickup; }
		}
		/// <summary>
		/// The pickup point is chosen from PickupPoints.dat.
		/// </summary>
		public bool AllowOrderSelfPickupPoints
		{
			get { return m_allowOrderSelfPickupPoints; }
		}
		/// <summary>
		/// Ask for the customer's contact details in the order.
		/// </summary>
		public bool UserDetails
		{
			get { return m_userDetails; }
		}
		/// <summary>
		/// Offer the Titles list for the customer's title.
		/// </summary>
		public bool UseTitleNames
		{
			get { return m_useTitleNames; }
		}
		/// <summary>
		/// Choose the country from a list.
		/// </summary>
		public bool DisplayCountriesList
		{
			get { return m_displayCountriesList; }
		}
		/// <summary>
		/// The birth date must be given.
		/// </summary>
		public bool MandatoryBirthDate
		{
			get { return m_mandatoryBirthDate; }
		}
		/// <summary>
		/// The country must be given.
		/// </summary>
		public bool MandatoryCountry
		{
			get { return m_mandatoryCountry; }
		}
		/// <summary>
		/// The state must be given.
		/// </summary>
		public bool MandatoryState
		{
			get { return m_mandatoryState; }
		}
		/// <summary>
		/// The zip code must be given.
		/// </summary>
		public bool MandatoryZipCode
		{
			get { return m_mandatoryZipCode; }
		}
		/// <summary>
		/// The second phone must be given.
		/// </summary>
		public bool MandatoryPhone2
		{
			get { return m_mandatoryPhone2; }
		}
		/// <summary>
		/// The order may be paid by credit card.
		/// </summary>
		public bool AllowCreditCardPayment
		{
			get { return m_allowCreditCardPayment; }
		}
		/// <summary>
		/// The order may be paid by phone.
		/// </summary>
		public bool AllowPhonePayment
		{
			get { return m_allowPhonePayment; }
		}
		/// <summary>
		/// An order paid by phone may be uploaded.
		/// </summary>
		public bool AllowUploadOnPhonePayment
		{
			get { return m_allowUploadOnPhonePayment; }
		}
		/// <summary>
		/// Go on with the order when the card payment fails.
		/// </summary>
		public bool ContinueOnPaymentFailure
		{
			get { return m_continueOnPaymentFailure; }
		}
		/// <summary>
		/// Card payment supplier (e.g. pelecard).
		/// </summary>
		public string PaymentSupplier
		{
			get { return m_paymentSupplier; }
		}
		/// <summary>
		/// Terminal code at the payment supplier.
		/// </summary>
		public string PaymentSupplierCode
		{
			get { return m_paymentSupplierCode; }
		}
		/// <summary>
		/// Orders go through the payment SDK.
		/// </summary>
		public bool SdkWorkflow
		{
			get { return m_sdkWorkflow; }
		}
		/// <summary>
		/// Orders go through the order routine SDK.
		/// </summary>
		public bool OrderSDK
		{
			get { return m_orderSDK; }
		}
		/// <summary>
		/// Payment files are encrypted.
		/// </summary>
		public bool EncryptSDK
		{
			get { return m_encryptSDK; }
		}
		/// <summary>
		/// Orders are paid through a payment file on the FTP server.
		/// </summary>
		public bool FtpPay
		{
			get { return m_ftpPay; }
		}
		/// <summary>
		/// FTP folder of the payment files.
		/// </summary>
		public string FtpPayDir
		{
			get { return m_ftpPayDir; }
		}
		/// <summary>
		/// FTP folder of the payment results.
		/// </summary>
		public string FtpPayResultDir
		{
			get { return m_ftpPayResultDir; }
		}
		/// <summary>
		/// Payment page (an order id format is applied to it).
		/// </summary>
		public string FtpPayUrl
		{
			get { return m_ftpPayUrl; }
		}
		/// <summary>
		/// Titles offered for the customer (CUSTOMER TITLES, separated by ';').
		/// </summary>
		public List<string> Titles
		{
			get { return m_titles; }
		}
	}
}
