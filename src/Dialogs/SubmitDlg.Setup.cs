/*
 * Sets up and tears down the order-submission wizard dialog. The constructor works on a copy of
 * the shared album order, removes wizard pages that the configuration does not need, and loads the
 * template set, album prices and saved contact details. OnLoad then fills the page-preview list,
 * the cover, colour-correction and finishing combos, the copy limits and the customer form, and
 * applies skin images and colours. OnClosing either opens Explorer on a locally saved order or
 * asks before abandoning the order. OnClosed copies the edited order back into the shared data
 * only when the dialog ends with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Globalization;
using System.Collections.Generic;

using TelbeLia.Objects;
using TelbeLia.Files;
using TelbeLia.Controls;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	public partial class SubmitDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Arguments and error codes for the ShellExecute call in OnClosing; ShellExecute reports
		/// file-not-found as 2 and path-not-found as 3.
		/// </summary>
		private const int SW_SHOWNORMAL = 1;
		private const int SE_ERR_FNF = 2;
		private const int SE_ERR_PNF = 3;

		/// <summary>
		/// Filled from the user ini file beside the executable when that file exists.
		/// </summary>
		TelbeLia.Objects.AlbumMakerEndCustomerData m_customerData = new TelbeLia.Objects.AlbumMakerEndCustomerData();
		/// <summary>
		/// When false, closing after finishing opens Explorer with m_orderPath selected instead of
		/// treating the order as uploaded.
		/// </summary>
		private bool m_uploadOrder = true;
		private string m_orderPath = string.Empty;
		private string m_paymentFilePath = string.Empty;
		private string m_creditCardNumber = string.Empty;
		private int duration = 4000;
		/// <summary>
		/// Stays -1 until OnLoad adds the blank cell that stands for the album cover in the page
		/// preview.
		/// </summary>
		private int m_albumCoverIndex = -1;
		private bool m_allowCdOutput = true;
		private string m_albumReportPath = string.Empty;
		private bool m_confirmClosing = true;
		/// <summary>
		/// Placeholder {0} takes "rtl" or "ltr" and {1} takes the message text shown in the second
		/// browser control.
		/// </summary>
		private string m_htmlFormat = "<html><body style=\"background-color: #F9FBFD;  font-weight: bold; font-size: x-large;  direction: {0};\"><p style=\"color: #3399FF\">{1}</p></body></html>";
		private Pen m_borderPen = new Pen(Color.FromKnownColor(KnownColor.GradientInactiveCaption));
		private bool m_initOrderingCtrls = true;
		private int m_lastSelection = -1;
		protected Point m_logoDesingLocation = Point.Empty;

		public SubmitDlg(AlbumMaker.Utils.CommonData commonData)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);

			m_commonData = commonData;
			if(m_commonData !=null)
			{
				// A nonzero SCREEN_FULL_SIZE entry in the profile fixes the dialog at the full
				// working area with no maximize or minimize buttons.
				m_allowSizeChanging = !(Win32Api.GetPrivateProfileInt("DISPLAY","SCREEN_FULL_SIZE",0,m_commonData.MainForm.Profile)!=0);
				if (!m_allowSizeChanging)
				{
					MaximizeBox = false;
					MinimizeBox = false;
					Size = new Size(SystemInformation.WorkingArea.Width,SystemInformation.WorkingArea.Height);
				}
			}
			if(ApplicationTexts.Global.RightToLeft)
			{
				// Only the form's direct child controls are switched; a control that throws when
				// set is skipped so the rest still change.
				for(int i=0;i<this.Controls.Count;i++)
				{
					try
					{
						this.Controls[i].RightToLeft = RightToLeft.Yes;
					}
					catch
					{
					}
				}
				// Phone, e-mail and zip fields for both the customer and the shipping address are
				// set to left-to-right explicitly.
				txtPhone1.RightToLeft = RightToLeft.No;
				txtPhone2.RightToLeft = RightToLeft.No;
				txtEMail.RightToLeft = RightToLeft.No;
				txtZipCode.RightToLeft = RightToLeft.No;
				txtShipPhone1.RightToLeft = RightToLeft.No;
				txtShipPhone2.RightToLeft = RightToLeft.No;
				txtShipEMail.RightToLeft = RightToLeft.No;
				txtShipZipCode.RightToLeft = RightToLeft.No;
			}
			if(m_commonData != null)
			{
				// The wizard edits this copy; OnClosed writes it back to the shared order only on
				// OK, so cancelling leaves the shared order unchanged.
				m_albumOrderData = new TelbeLia.Objects.AlbumOrderData();
				m_albumOrderData.Copy(m_commonData.AlbumOrderData);

				m_defaultAlbumImage = CreateImage(Path.Combine(Application.StartupPath, AlbumMaker.Utils.CommonData.DEFAULT_ALBUM_IMAGE_NAME)); 

				// Wizard explanation page.
				bool explanationScreen = false;
				string explanationPath = string.Empty;
				// The explanation page needs both the local config flag and the profile entry
				// EXPLANATION_SCREEN_ORDER, which counts as enabled when the entry is missing.
				explanationScreen = m_commonData.LocalConfig.DisplayOrderExplanationScreen && Win32Api.GetPrivateProfileInt("DISPLAY", "EXPLANATION_SCREEN_ORDER", 1, m_commonData.MainForm.Profile) == 1;
				if (explanationScreen)
				{
					// A failed file-name lookup or a navigation exception turns the page off, so
					// it is removed below instead of showing an empty browser.
					explanationScreen = m_commonData.LocalConfig.GetOrderExplanationFileName(ref explanationPath);
					if (explanationScreen)
					{
						try
						{
							webBrowser1.Navigate(new System.Uri(explanationPath));
						}
						catch
						{
							explanationScreen = false;
						}
					}
				}
				if (!explanationScreen)
				{
					if (wizardCtrl1.Panels.Contains(wizardCtrlPanel1))
						wizardCtrl1.Panels.Remove(wizardCtrlPanel1);
				}
				else
					chkDontShowExplanationScreen.Checked = !explanationScreen;

				// Payment parameters page.
				m_hidePaymenParamCtrl = (!m_commonData.LocalConfig.AllowOrderShipment && !m_commonData.LocalConfig.HidePrice &&
									    (!m_commonData.LocalConfig.AllowCreditCardPayment || !m_commonData.LocalConfig.AllowPhonePayment) &&
									    ((m_commonData.LocalConfig.AllowOrderSelfPickup && !m_commonData.LocalConfig.AllowOrderSelfPickupPoints) || !m_commonData.LocalConfig.AllowOrderSelfPickup));
				// The web integration page starts hidden; phone payment becomes the method
				// whenever credit cards are not allowed.
				m_hideWebIntegrationCtrl = true;
				m_phonePayment = !m_commonData.LocalConfig.AllowCreditCardPayment;
				// Outside SDK workflows, FtpPay shows the web integration page only if credit
				// cards are allowed. Without FtpPay, allowing credit cards shows the payment
				// parameters page, where the card is entered.
				if (!m_commonData.LocalConfig.SdkWorkflow && !m_commonData.LocalConfig.OrderSDK)
				{
					if (m_commonData.LocalConfig.FtpPay)
						m_hideWebIntegrationCtrl = !m_commonData.LocalConfig.AllowCreditCardPayment;
					else if (m_hidePaymenParamCtrl)
						m_hidePaymenParamCtrl = !m_commonData.LocalConfig.AllowCreditCardPayment;
				}
				if (m_hidePaymenParamCtrl)
				{
					// User information.
					wizardCtrl1.Panels.Remove(wizardCtrlPanel5);
				}
				// Panels are removed before OnLoad sizes the progress control from the remaining
				// panel count.
				if (m_hideWebIntegrationCtrl)
				{
					wizardCtrl1.Panels.Remove(wizardCtrlPanel6);
				}

				// Both price-list labels appear only when a prices URL is configured.
				lblPriceList.Visible = lblPriceList2.Visible = !String.IsNullOrEmpty(m_commonData.LocalConfig.PricesURL);

				m_fileTemplateSet = new FileTemplateSet();
				m_fileTemplateSet.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder,m_commonData.AlbumData.AlbumTypeData.TemplateSetName);

				// Counts album files used at least once; a file used several times counts once.
				foreach(TelbeLia.Objects.AlbumPicFileData file in m_commonData.AlbumData.Files)
				{
					if(file.Used.Count>0)
						m_albumPicNumber++;
				}
				// Price data depends on the physical album name in the order and the customer
				// number.
				m_albumPriceData = TelbeLia.Objects.OrderPriceData.GetAlbumPriceData(m_commonData.Prices,m_albumOrderData.PhysicalAlbumName,commonData.CustomerData.Number);

				string customerPath = Path.Combine(Application.StartupPath,AlbumMaker.Utils.CommonData.USER_INI_FILE_NAME);
				if(File.Exists(customerPath))
					ContactDetailsFile.ReadContactData(customerPath,m_customerData,true);
			}
			// Runs even without common data, so the second browser always shows the message text
			// in the current reading direction.
			webBrowser2.DocumentText = String.Format(m_htmlFormat, ApplicationTexts.Global.RightToLeft ? "rtl" : "ltr",ApplicationTexts.Global.Text(55038));
		}

		/// <summary>
		/// Builds only the designer controls; none of the order, price or page setup of the other
		/// constructor happens here.
		/// </summary>
		public SubmitDlg(bool forText)
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			
			listViewAlbumPages.Init();
			
			// Prices stay off while the views are built and are set from HidePrice just before
			// CalculateOrderPrices.
			m_showPrices = false;
			lblAlbumType.Text = m_commonData.AlbumData.AlbumTypeData.Name;
			lblAlbumDescription.Text = m_albumOrderData.OrderData.Description;

			if(!m_commonData.AlbumData.AlbumTypeData.RightToLeft)
			{
				// add default image to list view
				// In LTR layout each page/image cell should be match the respective file.
				for (int i=0;i<m_albumOrderData.Pages.Count;i++)
				{
					// Ordinary pages show the SampleImage.jpg from their page folder; the cover
					// gets a 10x10 bitmap in the list's background colour and its cell index is
					// recorded.
					bool isAlbumCover = AlbumMaker.Utils.GeneralUtils.IsAlbumCover(m_commonData,i);

					if (!isAlbumCover)
					{
						listViewAlbumPages.AddImage(Path.Combine(AlbumMaker.Utils.GeneralUtils.GetAlbumPageFolder(m_commonData,i),"SampleImage.jpg"),AlbumMaker.Utils.GeneralUtils.GetAlbumPageName(m_commonData,i));
					}
					else
					{
						Image img = AlbumMaker.Utils.BackgroundUtils.CreateColoredBitmap(listViewAlbumPages.BackColor,new Size(10,10));
						listViewAlbumPages.AddImage(img,AlbumMaker.Utils.GeneralUtils.GetAlbumPageName(m_commonData,i));
						m_albumCoverIndex = listViewAlbumPages.ImageCount-1;
					}
				}
			}
			else
			{
				// In RTL layout each page/image cell should be match in revers(next) file.
				for (int i=0; i<m_albumOrderData.Pages.Count; )
				{
					// Each row is filled in reverse so pages read right to left: pageIndex = i +
					// Cols - j - 1. With 4 columns the first row shows pages 3,2,1,0; with 6 pages
					// the second row asks for 7,6,5,4, and 7 and 6 become blank cells with no
					// name.
					for(int j=0;j<listViewAlbumPages.Cols;j++)
					{
						int pageIndex = i+listViewAlbumPages.Cols-j-1;
						bool isAlbumCover = AlbumMaker.Utils.GeneralUtils.IsAlbumCover(m_commonData,pageIndex);
						if(pageIndex<m_albumOrderData.Pages.Count && !isAlbumCover)
						{
							listViewAlbumPages.AddImage(Path.Combine(AlbumMaker.Utils.GeneralUtils.GetAlbumPageFolder(m_commonData,pageIndex),"SampleImage.jpg"),AlbumMaker.Utils.GeneralUtils.GetAlbumPageName(m_commonData,pageIndex));
						}
						else
						{
							Image img = AlbumMaker.Utils.BackgroundUtils.CreateColoredBitmap(listViewAlbumPages.BackColor,new Size(10,10));
							// A blank cell standing for the cover gets a fixed label; padding
							// cells past the last page get an empty name.
							string pageName = isAlbumCover ? ApplicationTexts.Global.Text(10617) : "";
							listViewAlbumPages.AddImage(img, pageName);
							if(isAlbumCover)
							{
								m_albumCoverIndex = listViewAlbumPages.ImageCount-1;
							}
						}
					}
					i+= listViewAlbumPages.Cols;
				}
			}

			// SelectionChangeCommitted fires only on user choices, so each Build method applies
			// its initial selection by calling the change handler itself.
			cmbAlbumCover.SelectionChangeCommitted += new System.EventHandler(this.cmbAlbumCover_SelectionChangeCommitted);
			BuildAlbumTypeCoversView(!m_commonData.LocalConfig.HidePrice);

			cmbColorCorrection.SelectionChangeCommitted += new System.EventHandler(this.cmbColorCorrection_SelectionChangeCommitted);
			BuildAlbumColorCorrectionView();

			cmbFinishing.SelectionChangeCommitted += new System.EventHandler(this.cmbFinishing_SelectionChangeCommitted);
			BuildAlbumFinisingView();

			numCopies.Minimum = Convert.ToDecimal(m_commonData.AlbumData.AlbumTypeData.OrderQuantityMin);
			// The maximum is 10000 rounded down to a multiple of the increment, but never below
			// the minimum; with increment 3 it is 3333*3 = 9999.
			numCopies.Maximum = Convert.ToDecimal(Math.Max(((10000/m_commonData.AlbumData.AlbumTypeData.OrderQuantityIncrement)*m_commonData.AlbumData.AlbumTypeData.OrderQuantityIncrement),m_commonData.AlbumData.AlbumTypeData.OrderQuantityMin));
			numCopies.Increment = Convert.ToDecimal(m_commonData.AlbumData.AlbumTypeData.OrderQuantityIncrement);
			// An existing order below the minimum quantity is raised to the minimum.
			numCopies.Value = Convert.ToDecimal(Math.Max(m_albumOrderData.OrderData.Copies,(long)m_commonData.AlbumData.AlbumTypeData.OrderQuantityMin));

			// CD output is offered only when it is displayed and its price is above 0.001.
			m_allowCdOutput = m_commonData.LocalConfig.DisplayCDOutput ? TelbeLia.Objects.OrderPriceData.GetCdOutputPrice(m_commonData.Prices) > 0.001 : false;
			if (m_allowCdOutput)
			{
				// The CD box starts checked, and the count field enabled, only when the existing
				// order already asks for CDs.
				chkOrderCd.Checked = txtCdCount.Enabled = 
					txtCdCount.Enabled = 
					m_albumOrderData.OrderData.CDOutput > 0;
				if (chkOrderCd.Checked) 
					txtCdCount.Text = m_albumOrderData.OrderData.CDOutput.ToString();
			}
			else
			{
				chkOrderCd.Visible=txtCdCount.Visible=lblOrderCdPrice.Visible = false;
				// Hidden CD output also clears any CD count carried over in the order.
				m_albumOrderData.OrderData.CDOutput = 0;
			}

			// The title combo appears only when titles are enabled and at least one is configured;
			// empty titles are skipped.
			bool useTitle = m_commonData.LocalConfig.UseTitleNames ? m_commonData.LocalConfig.Titles.Count > 0 : false;
			if (cmbTitel.Visible = useTitle) 
			{
				for (int i=0;i<m_commonData.LocalConfig.Titles.Count;i++)
					if (!String.IsNullOrEmpty(m_commonData.LocalConfig.Titles[i])) {
						cmbTitel.Items.Add(m_commonData.LocalConfig.Titles[i]);
					}
			}
			if (!useTitle)
			{
				// Without titles, the first-name field takes the title combo's place and the
				// last-name field's width.
				txtFirstName.Location =cmbTitel.Location;
				txtFirstName.Size = txtLastName.Size;
			}
			lblBirthDate.Visible=dtpBirthDate.Visible = m_commonData.LocalConfig.MandatoryBirthDate;
			if (m_commonData.LocalConfig.MandatoryBirthDate) 
			{
				// Birth dates in the future cannot be picked.
				dtpBirthDate.MaxDate = DateTime.Today;
			}

			// When country and state labels read the same, the state field is hidden and the
			// country asterisk shows if either field is mandatory.
			if ( lblCountry.Text == lblState.Text )
			{
				lblState.Visible=false;
				txtState.Visible=false;
				lblAsteriskState.Visible=false;
				lblAsteriskCountry.Visible=m_commonData.LocalConfig.MandatoryState || m_commonData.LocalConfig.MandatoryCountry;
			}
			else
			{
				lblState.Visible=true;
				txtState.Visible=true;
				lblAsteriskState.Visible=m_commonData.LocalConfig.MandatoryState;
				lblAsteriskCountry.Visible=m_commonData.LocalConfig.MandatoryCountry;
			}
			if (m_commonData.LocalConfig.DisplayCountriesList)
			{
				cmbCountry.DropDownStyle = ComboBoxStyle.DropDown;
				// The country map is built for the current language and fills the editable
				// drop-down.
				m_countriesMap = GetCountriesMap(m_commonData.Lang);
				AddCountriesList(cmbCountry,m_countriesMap);
			}
			else
			{				
				cmbCountry.DropDownStyle = ComboBoxStyle.Simple;
			}
			lblAsteriskZipCode.Visible = m_commonData.LocalConfig.MandatoryZipCode;
			lblAsteriskPhone2.Visible = m_commonData.LocalConfig.MandatoryPhone2;
			// Rearranges after all visibility changes above, since hidden title, state and
			// birth-date fields affect placement.
			ReArrangeLayout();

			m_showPrices = !m_commonData.LocalConfig.HidePrice;
			CalculateOrderPrices();
			if(m_showPrices)
				ShowAlbumPriceWithoutShipment();

			FillUserData();
			// Keeps the last valid physical album whose name matches the album type
			// case-insensitively; with no match the field is left as it was.
			foreach(TelbeLia.Files.TemplateFileAlbumType template in m_commonData.PhysAlbums)
			{
				if(AlbumMaker.Utils.GeneralUtils.ValidatePhysicalAlbum(template.AlbumTypeData,m_commonData) && String.Compare(template.AlbumTypeData.Name, m_commonData.AlbumData.AlbumTypeData.Name, true, CultureInfo.InvariantCulture)==0)
					m_templateFileAlbumType = template;
			}

			btnPrev.Enabled = (wizardCtrl1.Index>0);
			
			progressCtrl1.Minimum = 1;
			// One more step than the wizard panels left after the constructor removed any.
			progressCtrl1.Maximum = wizardCtrl1.Panels.Count + 1;
			progressCtrl1.Increment = 1;

			// Each payment icon shows only when the skin defines its image.
			pboxPhonePaymentIcon.Visible = (pboxPhonePaymentIcon.Image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.SubmitOrder.PhonePaymentIcon")) != null;
			pboxCreditCardPaymentIcon.Visible = (pboxCreditCardPaymentIcon.Image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.SubmitOrder.CreditCardPaymentIcon")) != null;

			Color color = Color.Empty;
			Image image = null;

			CustomizeMainArea();
			CustomizateTopPanel();
			CustomizateBottomPanel();
			CustomizateWizardButtonsPanel();

            // Skin lookups return null or Color.Empty when an element is not defined, and the
            // built-in look is kept then.
            if((image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.PageCurrent")) != null)
                    progressCtrl1.Marker = image;
            if((image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.PageSeperators")) != null)
                    progressCtrl1.Delimter = image;
            if((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.HeaderFooter.PageTextColor")) != Color.Empty)
                    progressCtrl1.ForeColor = color;

            if((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.HeaderFooter.AlbumNameForeColor")) != Color.Empty)
                    lblAlbumDescription.ForeColor = color;
			lblAlbumDescription.BackColor = Color.Transparent;

			// Navigation image buttons.
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnNext,"Wizards.HeaderFooter.Next");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnPrev,"Wizards.HeaderFooter.Prev");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnHelp,"Wizards.HeaderFooter.Help");

			if(RightToLeft==RightToLeft.Yes)
			{
				// In right-to-left layout the Next and Prev images are mirrored horizontally in
				// place so their arrows point along the reading direction.
				ImagePushButtonCtrl[] buttons = new ImagePushButtonCtrl[] {btnNext,btnPrev};
				for(int i=0;i<buttons.Length;i++)
				{
					if(buttons[i].ImageNormal!=null)
						buttons[i].ImageNormal.RotateFlip(RotateFlipType.RotateNoneFlipX);
					if(buttons[i].ImageActive!=null)
						buttons[i].ImageActive.RotateFlip(RotateFlipType.RotateNoneFlipX);
					if(buttons[i].ImagePushed!=null)
						buttons[i].ImagePushed.RotateFlip(RotateFlipType.RotateNoneFlipX);
					if(buttons[i].ImageInactive!=null)
						buttons[i].ImageInactive.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
			}

			if((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.TextColor")) != Color.Empty)
				btnView.ColorNormal = color;
			if((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.HighlightColor")) != Color.Empty)
				btnView.ColorActive = color;
			if((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.DisabledColor")) != Color.Empty)
				btnView.ColorInactive = color;
			if((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.SelectedColor")) != Color.Empty)
				btnView.ColorPushed = color;

			AlbumMakerRuntimeEnvironment.SetButtonImages(btnView,"Wizards.TextButtons.TextButton");
			
			pboxWebOrderIcon.Visible = (pboxWebOrderIcon.Image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.SubmitOrder.WebOrderIcon")) != null;
			pboxCDOrderIcon.Visible = (pboxCDOrderIcon.Image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.SubmitOrder.CDOrderIcon")) != null;
			
			progressCtrl1.Refresh();

			// Taxes, pickup-point and selected-pickup list views mirror their layout to match the
			// form direction.
			lstvFinTaxes.RightToLeftLayout = lstvTaxes.RightToLeftLayout = ltvPickupPoints.RightToLeftLayout = ltvSelectedPickupPoint.RightToLeftLayout = 
				RightToLeft == RightToLeft.Yes;
		}

		protected override void Dispose( bool disposing )
				{
					// Designer components are released before the base form disposes its handle.
					if( disposing )
					{
						if(components != null)
						{
							components.Dispose();
						}
					}
					
					base.Dispose( disposing );
				}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			// In fixed full-screen mode the size does not change, so panels are re-customized only
			// when resizing is allowed.
			if (m_allowSizeChanging)
			{
				CustomizateTopPanel();
				CustomizateBottomPanel();
				CustomizateWizardButtonsPanel();
				progressCtrl1.Refresh();
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (m_finish)
			{
				// A locally saved order is shown by opening Explorer with the order file selected;
				// file-not-found or path-not-found results show a message.
				if(!m_uploadOrder)
				{
					int result = Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", "/select," + m_orderPath,null,SW_SHOWNORMAL);						
					if(result == SE_ERR_PNF || result == SE_ERR_FNF)
						CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(911),ApplicationTexts.Global.Text(2));
				}
				// A finished wizard always closes with OK, which OnClosed uses to write the order
				// back.
				DialogResult = DialogResult.OK;
			}
			else if (m_confirmClosing)
			{
				// Before internet payment starts, the user confirms leaving with a Yes/No box
				// defaulting to No; No keeps the dialog open.
				if (!m_internetPaymentIsStarter)
				{
					e.Cancel = CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(55030),ApplicationTexts.Global.Text(10), MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No;
				}
				else
				{
					// Once internet payment has started, the dialog closes only if the payment can
					// be cancelled.
					e.Cancel = !TryToCancelInternetPayment();
				}
			}
			base.OnClosing (e);
		}

		protected override void OnClosed(EventArgs e)
		{
			if (DialogResult==DialogResult.OK)
			{
				m_commonData.AlbumOrderData.Copy(m_albumOrderData);
			}
			base.OnClosed (e);
		}

		/// <summary>
		/// Lists each cover as "label: material, color" and selects the one matching the order's
		/// cover colour and material, case-insensitively; a later match overrides an earlier one,
		/// and no match leaves -1.
		/// </summary>
		private void BuildAlbumTypeCoversView(bool showSingleCover)
		{
			int selection = -1;
			cmbAlbumCover.Items.Clear();
			foreach(TelbeLia.Objects.AlbumCoverData cover in  m_commonData.AlbumData.AlbumTypeData.AlbumCovers)
			{
				cmbAlbumCover.Items.Add(new CmbAlbumCoversItem(String.Format("{0}: {1}, {2}",ApplicationTexts.Global.Text(530),cover.Material,cover.Color),m_commonData,cover));
				if(String.Compare(m_albumOrderData.CoverColor,cover.Color, true, CultureInfo.InvariantCulture)==0 && String.Compare(m_albumOrderData.CoverMaterial,cover.Material, true, CultureInfo.InvariantCulture)==0)
				{
					selection = cmbAlbumCover.Items.Count-1;
				}

			}
			bool multipleCoverItems = cmbAlbumCover.Items.Count>0;
			// When page 0 is a cover whose single template has no empty picture boxes, a
			// designed-cover entry goes first and the selection shifts by one: a match at 2
			// becomes 3, and no match (-1) becomes 0, selecting the designed cover.
			if(AlbumMaker.Utils.GeneralUtils.IsAlbumCover(m_commonData,0) && (m_commonData.PagesData[0] as AlbumMaker.Utils.PageData).TemplateFileSingle != null 
				&& !AlbumMaker.Utils.GeneralUtils.PageHasEmptyPictures((m_commonData.PagesData[0] as AlbumMaker.Utils.PageData).TemplateFileSingle))
			{
				cmbAlbumCover.Items.Insert(0, new CmbAlbumCoversItem(ApplicationTexts.Global.Text(40016),AlbumMaker.Utils.GeneralUtils.GetAlbumPageFolder(m_commonData,0)));
				selection ++;
			}
			cmbAlbumCover.SelectedIndex = selection;
			// Applied directly because setting SelectedIndex in code does not raise
			// SelectionChangeCommitted.
			OnCmbAlbumCoverSelectedIndexChanged();

			// With no listed covers, the cover controls show only when prices are shown and the
			// designed-cover entry exists.
			if (!multipleCoverItems)
				lblAlbumCover.Visible=cmbAlbumCover.Visible=lblAlbumCoverPrice.Visible=pboxAlbumCover.Visible = showSingleCover ? cmbAlbumCover.Items.Count>0 : false;
			// Choosing makes sense only with more than one entry, so a single entry stays visible
			// but disabled.
			if (cmbAlbumCover.Visible)
				cmbAlbumCover.Enabled = (cmbAlbumCover.Items.Count>1);
		}

		private void BuildAlbumColorCorrectionView()
		{
			if (m_commonData.LocalConfig.DisplayColorCorrection)
			{
				// Each entry is inserted at the top, so entries appear in reverse order of the
				// price list.
				if (m_albumPriceData!=null && m_commonData!=null)
				{
					foreach (NonPrintablePriceData nonPrint in m_commonData.Prices.NonPrintablePrices)
					{		
						if (nonPrint.ItemType==NonPrintablePriceData.NonPrintableTypes.ColorCorrection)
						{
							cmbColorCorrection.Items.Insert(0,new CmbColorCorretionItem(ApplicationTexts.Global.Text(491), nonPrint.Price, ColorCorrectTypes.OPerform));
						}
						else if (nonPrint.ItemType==NonPrintablePriceData.NonPrintableTypes.ColorEnhancement)
						{
							cmbColorCorrection.Items.Insert(0,new CmbColorCorretionItem(ApplicationTexts.Global.Text(492), nonPrint.Price, ColorCorrectTypes.Always));
						}				
					}
				}
				if (cmbColorCorrection.Items.Count>0)
				{
					// A zero-priced "none" entry is added at the top only when some priced entry
					// exists, and becomes the default selection.
					cmbColorCorrection.Items.Insert(0,new CmbColorCorretionItem(ApplicationTexts.Global.Text(490), 0, ColorCorrectTypes.None));
				}
			}
			if (cmbColorCorrection.Items.Count>0)
			{			
				cmbColorCorrection.SelectedIndex = 0;
				OnCbmAlbumColorCorrectionSelectedIndexChanged();
			}
			else
			{
				// Without priced entries the controls are hidden and the order asks for no colour
				// correction.
				lblColorCorrection.Visible = cmbColorCorrection.Visible = lblColorCorrectionPrice.Visible = false;
				m_albumOrderData.OrderData.RequestColorCorrect = ColorCorrectTypes.None;
			}
		}

		private void BuildAlbumFinisingView()
		{
			bool enable = false;
			if (m_albumPriceData!=null && m_commonData != null)
			{		
				if (enable = m_commonData.AlbumData.AlbumTypeData.FinishingMethods.Count>0)
				{
					foreach(AlbumFinishingData data in m_commonData.AlbumData.AlbumTypeData.FinishingMethods)
					{
						// Each finishing method is priced from this album's price data by its
						// name.
						cmbFinishing.Items.Add(new CmbFinishigItem(data.Name,data,OrderPriceData.GetFinishingPrice(m_albumPriceData,data.Name)));
					}
					// add an empty item
					cmbFinishing.Items.Insert(0,new CmbFinishigItem(ApplicationTexts.Global.Text(493),null, 0));
					cmbFinishing.SelectedIndex = 0;
					OnCmbFinishingSelectedIndexChanged();
				}
			}
			if (!enable)
			{
				// Without finishing methods or album price data, the order's finishing is cleared
				// and its controls hidden.
				m_albumOrderData.Finishing = String.Empty;
				lblFinishing.Visible = cmbFinishing.Visible = lblFinishingPrice.Visible = false;
			}
		}
	}

}
