/*
 * Drives the later steps of the album order wizard, from copy count and contact details through
 * payment and order submission. FillUserData loads the stored customer into the contact controls,
 * and GetUserData reads them back and saves them to the user ini file. Each selection handler
 * updates m_albumOrderData, calls CalculateOrderPrices and, when m_showPrices is set, refreshes
 * the price labels. wizardCtrl1_PanelChanging checks each panel's input before the wizard may move
 * on, and wizardCtrl1_Finish creates the payment file, performs payment and submits the order. A
 * first successful Finish switches to the report panel, and a second one closes the dialog with
 * OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using AlbumMaker.Utils;
using TelbeLia.Controls;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
    public partial class SubmitDlg : Form
    {
        
        /// <summary>
        /// Copies m_customerData into the contact controls; GetUserData is its reverse and should
        /// map the same fields.
        /// </summary>
        private void FillUserData()
        {
            try
            {
                // A birth date is shown only when the config asks for one and the customer has a
                // real value. Otherwise the picker shows today unchecked, which GetUserData later
                // treats as "no date".
                if (m_commonData.LocalConfig.MandatoryBirthDate && m_customerData.BirthDate != DateTime.MinValue)
                {
                    dtpBirthDate.Value = m_customerData.BirthDate;
                    dtpBirthDate.Checked = true;
                }
                else
                {
                    dtpBirthDate.Value = DateTime.Today;
                    dtpBirthDate.Checked = false;
                }
            }
            catch
            {
                dtpBirthDate.Value = DateTime.Today;
                dtpBirthDate.Checked = false;
            }
          
            // If the stored title is not one of the listed entries it is added at the top so it
            // can still be selected. An empty entry is then put at index 0 so that a blank title
            // can be chosen.
            if (cmbTitel.Visible)
            {
                if (!String.IsNullOrEmpty(m_customerData.Titel) && cmbTitel.FindStringExact(m_customerData.Titel) == -1)
                    cmbTitel.Items.Insert(0, m_customerData.Titel);
                cmbTitel.Items.Insert(0, String.Empty);
                cmbTitel.SelectedItem = m_customerData.Titel;
            }
            txtFirstName.Text = m_customerData.FirstName;
            txtLastName.Text = m_customerData.LastName;
            txtPhone1.Text = m_customerData.Phone;
            txtPhone2.Text = m_customerData.Cellular;
            txtEMail.Text = m_customerData.Email;
            txtStreet.Text = m_customerData.Street;
            // The street number is shown in and read back from the box named txtNeighborhood;
            // GetUserData uses the same pairing.
            txtNeighborhood.Text = m_customerData.StreetNumber;
            txtZipCode.Text = m_customerData.ZipCode;
            txtCity.Text = m_customerData.City;
            txtState.Text = m_customerData.State;
            if (m_commonData.LocalConfig.DisplayCountriesList)
            {
                // With no stored country, the current Windows region's GeoId is looked up in
                // m_countriesMap. If that id is missing, the country box is left unchanged.
                if (String.IsNullOrEmpty(m_customerData.Country))
                {
                    if (m_countriesMap.ContainsKey(System.Globalization.RegionInfo.CurrentRegion.GeoId))
                        cmbCountry.Text = m_countriesMap[System.Globalization.RegionInfo.CurrentRegion.GeoId];
                }
                else
                    cmbCountry.Text = m_customerData.Country;
            }
            else//countries list control was replaced by text box control
                cmbCountry.Text = m_customerData.Country;
        }
        
        /// <summary>
        /// Runs only when the contact panel is shown and enabled, so a hidden panel never
        /// overwrites the stored customer. The data is trimmed, put back into m_commonData and
        /// written to the ini file in the startup folder.
        /// </summary>
        private void GetUserData()
        {
            if (pnlContactDetails.Visible && pnlContactDetails.Enabled)
            {
                //BirthDate
                if (m_commonData.LocalConfig.MandatoryBirthDate)
                {
                    // The picker's MinDate, MaxDate and today's date all count as "not entered".
                    // FillUserData fills in today by default, so leaving it untouched stores
                    // DateTime.MinValue.
                    if (dtpBirthDate.Checked && dtpBirthDate.Value != dtpBirthDate.MinDate && dtpBirthDate.Value != dtpBirthDate.MaxDate && dtpBirthDate.Value != DateTime.Today)
                        m_customerData.BirthDate = dtpBirthDate.Value;
                    else
                        m_customerData.BirthDate = DateTime.MinValue;
                }
                else
                    m_customerData.BirthDate = DateTime.MinValue;
                //Titel
                if (cmbTitel.Visible)
                    m_customerData.Titel = (string)cmbTitel.SelectedItem;
                m_customerData.FirstName = txtFirstName.Text.Trim();
                m_customerData.LastName = txtLastName.Text.Trim();
                m_customerData.Phone = txtPhone1.Text.Trim();
                m_customerData.Cellular = txtPhone2.Text.Trim();
                m_customerData.Email = txtEMail.Text.Trim();
                m_customerData.Street = txtStreet.Text.Trim();
                m_customerData.StreetNumber = txtNeighborhood.Text.Trim();
                m_customerData.ZipCode = txtZipCode.Text.Trim();
                m_customerData.City = txtCity.Text.Trim();
                m_customerData.State = txtState.Text.Trim();
                m_customerData.Country = cmbCountry.Text.Trim();
                // Shares the same customer object with m_commonData, which CreatePaymentFile later
                // writes into the payment file.
                m_commonData.CustomerData = m_customerData;
               
                ContactDetailsFile.WriteContactData(Path.Combine(Application.StartupPath, CommonData.USER_INI_FILE_NAME), m_customerData, true);
            }
            
        }
        
        /// <summary>
        /// Hides price related labels according to the config. With HidePrice every price label and
        /// the tax list go away. Otherwise, only the tax list and the pre-tax order price are
        /// hidden when taxes are not calculated.
        /// </summary>
        protected void ReArrangeLayout()
        {
            //if required to hide prices
            if (m_commonData.LocalConfig.HidePrice)
            {   //hide price labels and displacement between the controls
                lblAlbumTypePrice.Visible = lblAlbumCoverPrice.Visible = lblFinishingPrice.Visible = 
                lblColorCorrectionPrice.Visible = lblAlbumPriceCaption.Visible = lblAlbumPrice.Visible = 
                lblOrderCdPrice.Visible = lblOrderPrice.Visible = lblOrderPriceCaption.Visible =
                lblTaxes.Visible = lstvTaxes.Visible = lblOrderPriceIncludingTaxesCaption.Visible = lblOrderPriceIncludingTaxes.Visible =
                lblDiscountsWarning.Visible = false;
            }
            else
            {
                //do not calculate taxes
                if (!m_commonData.LocalConfig.CalcutateTaxes)
                    lblTaxes.Visible = lstvTaxes.Visible = lblOrderPrice.Visible = lblOrderPriceCaption.Visible = false;
            }

        }

        private void cmbFinishing_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnCmbFinishingSelectedIndexChanged();
        }

        private void cmbColorCorrection_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnCbmAlbumColorCorrectionSelectedIndexChanged();
        }

        private void cmbShipmentMethod_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The selected shipment entry indexes m_albumOrderData.ShippedCustomers, so the index
            // is checked against that list before the method is written into it.
            if (cmbShipment.SelectedIndex >= 0 && cmbShipment.SelectedIndex < m_albumOrderData.ShippedCustomers.Count)
            {
                m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex].ShipMethod = (string)cmbShipmentMethod.SelectedItem;
                CalculateOrderPrices();
                // Shipment changes refresh through DisplayOrderPrices, while the album option
                // handlers below use ShowAlbumPriceWithoutShipment.
                if (m_showPrices)
                    DisplayOrderPrices();
            }
        }

        /// <summary>
        /// Treats a value as zero when its whole part is 0 and its first two decimals are 0. For
        /// example, 0.004 gives (int)0.4 = 0 and counts as zero, while 0.05 gives 5 and does not.
        /// </summary>
        private bool IsZero(float num)
        {
            bool is_zero = false;
            if (is_zero = ((int)num == 0))
                is_zero = ((int)((num - (int)num) * 100) == 0);
            return is_zero;
        }

        /// <summary>
        /// Writes the prices from m_albumOrderData.PriceData into the labels. Optional items (color
        /// correction, CD, finishing) are shown only when they are ordered. A zero cover price
        /// shows as an empty label.
        /// </summary>
        private void ShowAlbumPriceWithoutShipment()
        {
            if (m_albumPriceData != null && m_commonData != null)
            {
                lblAlbumTypePrice.Text = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.AlbumBlockPrice);
                lblAlbumCoverPrice.Text = (!IsZero(m_albumOrderData.PriceData.CoverPrice)) ? m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.CoverPrice) : String.Empty;

                lblColorCorrectionPrice.Visible = (m_albumOrderData.OrderData.RequestColorCorrect != ColorCorrectTypes.None);
                if (lblColorCorrectionPrice.Visible)
                    lblColorCorrectionPrice.Text = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.ColorCorrectionPrice);
                else
                    lblColorCorrectionPrice.Text = String.Empty;

                // The CD price appears only when CD output is allowed and at least one CD is
                // ordered.
                lblOrderCdPrice.Visible = m_allowCdOutput && m_albumOrderData.OrderData.CDOutput > 0;
                if (lblOrderCdPrice.Visible)
                    lblOrderCdPrice.Text = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.CdPrice);
                else
                    lblOrderCdPrice.Text = String.Empty;

                lblFinishingPrice.Visible = !String.IsNullOrEmpty(m_albumOrderData.Finishing);
                if (lblFinishingPrice.Visible)
                    lblFinishingPrice.Text = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.FinishingPrice);
                else
                    lblFinishingPrice.Text = String.Empty;

                lblAlbumPrice.Text = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.AlbumPrice);
                lblOrderPrice.Text = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.OrderPrice);
                lblOrderPriceIncludingTaxes.Text = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.OrderPriceIncludingTaxes);
                // The first call builds one tax row per entry with name and price. Later calls
                // update only the price column by index, which relies on PriceData.Taxes keeping
                // the same count and order as the rows already in the list.
                if (m_albumOrderData.PriceData.Taxes.Count > 0)
                {
                    if (lstvTaxes.Items.Count == 0)
                    {
                        for (int i = 0; i < m_albumOrderData.PriceData.Taxes.Count; i++)
                            lstvTaxes.Items.Add(new ListViewItem(new string[] { m_albumOrderData.PriceData.Taxes[i].Tax, m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.Taxes[i].Price) }));
                    }
                    else
                    {
                        for (int i = 0; i < m_albumOrderData.PriceData.Taxes.Count; i++)
                            lstvTaxes.Items[i].SubItems[1].Text = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.Taxes[i].Price);
                    }

                }
            }
        }

        private void cmbAlbumCover_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnCmbAlbumCoverSelectedIndexChanged();
        }

        /// <summary>
        /// Shows the chosen cover's preview, or m_defaultAlbumImage when it has none, both in the
        /// picture box and in the page list's cover slot.
        /// </summary>
        private void OnCmbAlbumCoverSelectedIndexChanged()
        {
            if (cmbAlbumCover.SelectedItem != null && cmbAlbumCover.SelectedItem is CmbAlbumCoversItem)
            {
                CmbAlbumCoversItem Item = cmbAlbumCover.SelectedItem as CmbAlbumCoversItem;
                pboxAlbumCover.Image = (Item.Preview == null) ? m_defaultAlbumImage : Item.Preview;
                Image image = (Item.Preview == null) ? m_defaultAlbumImage : Item.Preview;
                // m_albumCoverIndex of -1 means the page list has no cover item to reload.
                if (m_albumCoverIndex != -1)
                    listViewAlbumPages.ReloadImage(m_albumCoverIndex, image);
                listViewAlbumPages.Refresh();
                // m_externalCover becomes true only when the item's cover data is an
                // AlbumCoverData, whose material and color then go into the order. Any other cover
                // data clears both fields as a generic cover.
                if (m_externalCover = ((m_albumCoverData = Item.CoverData) is AlbumCoverData))
                {
                    m_albumOrderData.CoverMaterial = (m_albumCoverData as AlbumCoverData).Material;
                    m_albumOrderData.CoverColor = (m_albumCoverData as AlbumCoverData).Color;
                }
                else//generic cover
                    m_albumOrderData.CoverMaterial = m_albumOrderData.CoverColor = String.Empty;
                CalculateOrderPrices();
                if (m_showPrices)
                    ShowAlbumPriceWithoutShipment();
            }
        }

        /// <summary>
        /// Stores the selected color correction type, which also decides whether the color
        /// correction price label is shown.
        /// </summary>
        private void OnCbmAlbumColorCorrectionSelectedIndexChanged()
        {
            if (cmbColorCorrection.SelectedItem is CmbColorCorretionItem)
            {
                m_albumOrderData.OrderData.RequestColorCorrect = (cmbColorCorrection.SelectedItem as CmbColorCorretionItem).ColorCorrect;
                CalculateOrderPrices();
                if (m_showPrices)
                    ShowAlbumPriceWithoutShipment();
            }
        }

        /// <summary>
        /// Keeps the copy count a multiple of OrderQuantityIncrement by rounding up, capped at the
        /// control's Maximum. For example, increment 5 and value 7 give (7/5+1)*5 = 10. The method
        /// then returns right away, so Copies and prices are not updated in that pass.
        /// </summary>
        private void OnNumCopiesValueChanged()
        {
            if (m_albumOrderData != null)
            {
                try
                {
                    if ((int)numCopies.Value % m_commonData.AlbumData.AlbumTypeData.OrderQuantityIncrement != 0)
                    {
                        numCopies.Value = Convert.ToDecimal(Math.Min(((int)numCopies.Value / m_commonData.AlbumData.AlbumTypeData.OrderQuantityIncrement + 1) * m_commonData.AlbumData.AlbumTypeData.OrderQuantityIncrement, (int)numCopies.Maximum));
                        return;
                    }
                    m_albumOrderData.OrderData.Copies = (int)numCopies.Value;
                    CalculateOrderPrices();
                    if (m_showPrices)
                        ShowAlbumPriceWithoutShipment();
                }
                catch
                {
                    numCopies.Value = Math.Max(m_albumOrderData.OrderData.Copies, (long)m_commonData.AlbumData.AlbumTypeData.OrderQuantityMin);
                }
            }

        }

        /// <summary>
        /// A negative number is stored as its absolute value (e.g. "-3" becomes 3). Text that is
        /// not an integer is replaced with the stored CD count, and an empty box means 0 CDs.
        /// </summary>
        private void OnTxtCdCountTextChanged()
        {
            if (txtCdCount.Enabled && m_albumOrderData != null)
            {
                if (!string.IsNullOrEmpty(txtCdCount.Text))
                {
                    int cdCount = m_albumOrderData.OrderData.CDOutput;
                    if (int.TryParse(txtCdCount.Text.Trim(), out cdCount))
                        m_albumOrderData.OrderData.CDOutput = Math.Abs(cdCount);
                    else
                        txtCdCount.Text = m_albumOrderData.OrderData.CDOutput.ToString();
                }
                else // Set the value to 0
                    m_albumOrderData.OrderData.CDOutput = 0;

                CalculateOrderPrices();
                if (m_showPrices)
                    ShowAlbumPriceWithoutShipment();
            }
        }

        /// <summary>
        /// Stores the chosen finishing method; an empty one hides the finishing price label in
        /// ShowAlbumPriceWithoutShipment.
        /// </summary>
        private void OnCmbFinishingSelectedIndexChanged()
        {
            if (cmbFinishing.SelectedItem is CmbFinishigItem)
            {
                m_albumOrderData.Finishing = (cmbFinishing.SelectedItem as CmbFinishigItem).FinishingMethod;
                CalculateOrderPrices();
                if (m_showPrices)
                    ShowAlbumPriceWithoutShipment();
            }
        }

        /// <summary>
        /// Paints an invalid control red and puts its earlier BackColor into Tag. The color is
        /// saved only when the control is not already red, so repeated failures keep the real
        /// color. A valid control gets that saved color back.
        /// </summary>
        private void MarkConrol(Control control, bool hasValideValue)
        {
            if (!hasValideValue)
            {
                if (control.BackColor != Color.Red)
                    control.Tag = control.BackColor;
                control.BackColor = Color.Red;
            }
            else
            {
                if (control.Tag != null && control.Tag is Color)
                    control.BackColor = (Color)control.Tag;
            }

        }
        
        /// <summary>
        /// Returns whether the wizard may leave the current panel. Input is checked only on the
        /// copies, contact and ordering panels, and backward moves from the copies and contact
        /// panels skip the checks.
        /// </summary>
        private bool wizardCtrl1_PanelChanging(WizardCtrl sender, WizardCtrl.PanelChangingEventArgs eventArgs)
        {
            bool continueNavigation = true;
            if (eventArgs.CurrentPanelIndex == wizardCtrl1.Panels.IndexOf(wizardCtrlPanel3))//the first panel
            {
                if (eventArgs.CurrentPanelIndex <= eventArgs.NewPanelIndex)//pressed on 'next' - we need to store the user input in the album data object
                {//copies
                    // Blocks navigation past the copies panel until at least one copy is ordered.
                    if (!(continueNavigation = (m_albumOrderData.OrderData.Copies > 0)))
                    {
                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(1065/*Too less copies*/), ApplicationTexts.Global.Text(2/*warning*/));
                        numCopies.Focus();
                    }
                }
            }
            else if (eventArgs.CurrentPanelIndex == wizardCtrl1.Panels.IndexOf(wizardCtrlPanel4))//second panel
            {
                if (eventArgs.CurrentPanelIndex <= eventArgs.NewPanelIndex)//pressed on 'next' - we need to store the user input in the album data object
                {
                    continueNavigation = true;
                    if (pnlContactDetails.Visible && pnlContactDetails.Enabled)
                    {
                        // Always required: first name, last name, first phone, street and city.
                        // Country, state, zip code and second phone are added according to the
                        // mandatory flags in LocalConfig.
                        List<Control> mandatoryData = new List<Control>();
                        mandatoryData.Add(txtFirstName);
                        mandatoryData.Add(txtLastName);
                        mandatoryData.Add(txtPhone1);
                        mandatoryData.Add(txtStreet);
                        mandatoryData.Add(txtCity);
                        // When both labels read the same, the state text box is hidden and the
                        // country box serves as the single region field. It becomes mandatory if
                        // either the state or the country is required.
                        if (lblCountry.Text == lblState.Text)
                        {
                            if (m_commonData.LocalConfig.MandatoryState || m_commonData.LocalConfig.MandatoryCountry)
                                mandatoryData.Add(cmbCountry);
                        }
                        else
                        {
                            if (m_commonData.LocalConfig.MandatoryCountry)
                                mandatoryData.Add(cmbCountry);
                            if (m_commonData.LocalConfig.MandatoryState)
                                mandatoryData.Add(txtState);
                        }
                        if (m_commonData.LocalConfig.MandatoryZipCode)
                            mandatoryData.Add(txtZipCode);
                        if (m_commonData.LocalConfig.MandatoryPhone2)
                            mandatoryData.Add(txtPhone2);
                        //trim texts
                        bool hasValideValue = false;
                        for (int i = 0; i < mandatoryData.Count; i++)
                        {
                            // Each required box is trimmed in place and marked. Every box is
                            // checked, even after a failure, so all empty fields turn red at once.
                            MarkConrol(mandatoryData[i], (hasValideValue = !string.IsNullOrEmpty(mandatoryData[i].Text = mandatoryData[i].Text.Trim())));
                            if (!hasValideValue)
                                continueNavigation = false;
                        }
                        // The email box is checked the same way against IsEmail, so it must be
                        // valid even though it is not in the list above.
                        MarkConrol(txtEMail, (hasValideValue = IsEmail(txtEMail.Text = txtEMail.Text.Trim())));
                        if (!hasValideValue)
                            continueNavigation = false;
                        // Customer data is stored and written to disk only when every check has
                        // passed.
                        if (continueNavigation)
                            GetUserData();
                    }
                }
                // Prepares the ordering panel on the way to it, when that panel is in use. The
                // ordering controls are built only on the first visit, and later visits only
                // refresh the shipment control when shipment is allowed.
                if (continueNavigation && !m_hidePaymenParamCtrl && eventArgs.NewPanelIndex == wizardCtrl1.Panels.IndexOf(wizardCtrlPanel5))
                {
                    if (m_initOrderingCtrls)
                    {
                        m_initOrderingCtrls = false;
                        InitOrderingCtrls();
                    }
                    else if (m_commonData.LocalConfig.AllowOrderShipment)
                        RefreshShipmentCtrl();
                    lblCopiesCount.Text = ApplicationTexts.Global.Text(10528/*copies count*/) + " " + m_albumOrderData.OrderData.Copies;
                }
            }
            else if (eventArgs.CurrentPanelIndex == wizardCtrl1.Panels.IndexOf(wizardCtrlPanel5))//third panel
            {
                // The check runs on Finish (current and new index equal) when this is the last
                // page; when the web integration page follows it (card payment under FtpPay), it
                // runs only when moving forward.
                if (((m_phonePayment || m_hideWebIntegrationCtrl) && eventArgs.CurrentPanelIndex == eventArgs.NewPanelIndex) || (!m_phonePayment && !m_hideWebIntegrationCtrl && eventArgs.CurrentPanelIndex < eventArgs.NewPanelIndex))//pressed on 'next' - we need to store the user input in the album data object
                {
                    bool ret = false;
                        bool dataIsValid = false;
                        // Shipment and pickup details are validated only when they are enabled in
                        // config and chosen for this order. An option that is not used counts as
                        // valid.
                        if (m_commonData.LocalConfig.AllowOrderShipment && m_albumOrderData.Shipment)
                            dataIsValid = GetShipment();
                        else
                            dataIsValid = true;
                        bool dataIsValid2 = false;
                        if (m_commonData.LocalConfig.AllowOrderSelfPickup && m_commonData.LocalConfig.AllowOrderSelfPickupPoints && m_albumOrderData.Pickup)
                            dataIsValid2 = GetPickup();
                        else
                            dataIsValid2 = true;
                        ret = dataIsValid && dataIsValid2;
                    continueNavigation = ret;
                    // Card details are checked here only for plain card payment. Phone payment and
                    // the SDK or FtpPay flows skip them.
                    if (ret && !m_phonePayment && !(m_commonData.LocalConfig.SdkWorkflow || m_commonData.LocalConfig.OrderSDK || m_commonData.LocalConfig.FtpPay))
                    {
                        m_creditCardNumber = txtCreditCardNumber.Text.Trim();
                        if (!(continueNavigation = !string.IsNullOrEmpty(m_creditCardNumber)))
                        {
                            txtCreditCardNumber.BackColor = Color.Red;
                            txtCreditCardNumber.Focus();
                        }
                        if (continueNavigation)
                        {
                            int expirationYear = Convert.ToInt32(cmbExtDateYear.Text);
                            // The card is treated as valid until the first day of the month after
                            // the selected one. The month box text plus one is used as that month,
                            // and 13 rolls over to January of the next year. For example, month 12
                            // of year Y gives the first of January of Y+1.
                            int expirationMonth = Convert.ToInt32(cmbExpDateMonth.Text) + 1;
                            if (expirationMonth == 13)
                            {
                                expirationMonth = 1;
                                expirationYear += 1;
                            }
                            m_creditCardExpiryDate = new DateTime(expirationYear, expirationMonth, 1);
                            // The card is refused when that first day is today or earlier, and
                            // both expiry boxes turn red.
                            if (!(continueNavigation = m_creditCardExpiryDate > DateTime.Now.Date))
                            {
                                cmbExtDateYear.BackColor = Color.Red;
                                cmbExpDateMonth.BackColor = Color.Red;
                            }
                        }
                    }
                }
                else
                    continueNavigation = true;
                 
            }
            return continueNavigation;
        }

        /// <summary>
        /// Updates the progress bar, the Previous button and the Next button tooltip for the panel
        /// just shown. Previous stays disabled after the order has finished and on the first panel.
        /// </summary>
        private void wizardCtrl1_PanelChanged(WizardCtrl sender, WizardCtrl.PanelChangedEventArgs eventArgs)
        {
            progressCtrl1.Value = eventArgs.CurrentPanelIndex + 1;
            btnPrev.Enabled = !m_finish && eventArgs.CurrentPanelIndex > 0;
            string tooltipText = String.Empty;
            object currentPanel = sender.Panels[eventArgs.CurrentPanelIndex];
            if (object.ReferenceEquals(currentPanel, wizardCtrlPanel2))
            {
                tooltipText = ApplicationTexts.Global.Text(11013/*select album type*/);
            }
            else if (object.ReferenceEquals(currentPanel, wizardCtrlPanel3))
            {
                tooltipText = ApplicationTexts.Global.Text(11014/*edit cover*/);
            }
            else if (object.ReferenceEquals(currentPanel, wizardCtrlPanel4))
            {
                tooltipText = ApplicationTexts.Global.Text(11015/*contact details*/);
            }
            else if (object.ReferenceEquals(currentPanel, wizardCtrlPanel5))
            {
                tooltipText = String.Empty;
            }
            else if (object.ReferenceEquals(currentPanel, wizardCtrlPanel6))
            {
                tooltipText = String.Empty;
                // When the FtpPay flow is used without SDKs, reaching the final panel writes the
                // payment file and starts the internet payment in webBrowser2. Previous is
                // disabled while this runs.
                if (!m_commonData.LocalConfig.SdkWorkflow && !m_commonData.LocalConfig.OrderSDK && m_commonData.LocalConfig.FtpPay)
                {
                    Refresh();
                    m_internetPaymentIsStarter = false;
                    if (!m_phonePayment && CreatePaymentFile(ref m_paymentFilePath))
                    {
                        btnPrev.Enabled = false;
                        DialogResult dr;
                        // Loops while the payment cannot be started. Retry tries again. Yes
                        // switches to phone payment and moves to the next panel without setting
                        // the tooltip. Any other answer closes the dialog with Cancel and skips
                        // the close confirmation.
                        while (!(m_internetPaymentIsStarter = GeneralUtils.StartInternetPayment(m_paymentFilePath, m_albumOrderData, m_commonData, webBrowser2)))
                        {
                            dr = DialogResult.Cancel;
                            if ((dr = (new AskUserDlg(ApplicationTexts.Global.Text(53607), ApplicationTexts.Global.Text(53610),
                                true, ApplicationTexts.Global.Text(53609), true, ApplicationTexts.Global.Text(53608), true).ShowDialog())) != DialogResult.Retry)
                            {
                                if (dr == DialogResult.Yes)
                                {// continue with phone payment
                                    m_phonePayment = true;
                                    m_albumOrderData.PaymentType = PaymentTypes.Phone;
                                    // Upload stays on only when the config also allows upload with
                                    // phone payment.
                                    m_uploadOrder = m_uploadOrder && m_commonData.LocalConfig.AllowUploadOnPhonePayment;
                                    wizardCtrl1.GoToNext();
                                    return;
                                }
                                //cancel
                                m_confirmClosing = false;
                                DialogResult = DialogResult.Cancel;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                tooltipText = String.Empty;
            }
            if (sender.NextButton != null)
            {
                toolTip.SetToolTip(sender.NextButton, tooltipText);
                if (!String.IsNullOrEmpty(tooltipText))
                    toolTip.Show(tooltipText, sender.NextButton, duration);
            }
        }

        /// <summary>
        /// Returns true only when the user confirms stopping and then picks cancel in the follow-up
        /// dialog, so the caller closes the wizard. Retry, or declining to stop, waits one second
        /// and returns false. Yes switches the order to phone payment and returns false.
        /// </summary>
        private bool TryToCancelInternetPayment()
        {
            bool retValue = false;
            if ((retValue = (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(55029), ApplicationTexts.Global.Text(10)
                , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)))
            {
                DialogResult dr = DialogResult.Cancel;
                if ((dr = (new AskUserDlg(ApplicationTexts.Global.Text(53607), ApplicationTexts.Global.Text(53610),
                    true, ApplicationTexts.Global.Text(53609), true, ApplicationTexts.Global.Text(53608), true).ShowDialog())) == DialogResult.Retry)
                {//retry connection
                    this.Refresh();
                    System.Threading.Thread.Sleep(1000);
                    retValue = false;
                }
                else if (dr == DialogResult.Yes)
                {// continue with phone payment
                    m_phonePayment = true;
                    m_albumOrderData.PaymentType = PaymentTypes.Phone;
                    m_uploadOrder = m_uploadOrder && m_commonData.LocalConfig.AllowUploadOnPhonePayment;
                    retValue = false;
                }
                else//cancel
                    retValue = true;
            }
            else
            {
                retValue = false;
                this.Refresh();
                System.Threading.Thread.Sleep(1000);
            }
            return retValue;
        }

        /// <summary>
        /// Writes the payment file for the order as "&lt;order number&gt;.txt" in the temp folder
        /// and returns FileOrderPay.WriteFile's result. It also stores contact data, the total
        /// price and the trimmed comment in the order first.
        /// </summary>
        private bool CreatePaymentFile(ref string paymentFilePath)
        {
            //store contact data
            if (pnlContactDetails.Visible && pnlContactDetails.Enabled)
            {
                ContactDetailsFile.WriteContactData(Path.Combine(Application.StartupPath, CommonData.USER_INI_FILE_NAME), m_customerData, true);
            }
            //store payment data
            if (m_albumOrderData.PriceData != null)
                m_albumOrderData.OrderData.TotalPrice = m_albumOrderData.PriceData.TotalPrice;
                m_albumOrderData.OrderData.Comment = txtComment.Text.Trim();
            paymentFilePath = Path.Combine(m_commonData.ConfigData.TempFolder, m_albumOrderData.OrderData.Number + ".txt");
                // Any older file with the same name is deleted, and a failed delete is ignored, so
                // that WriteFile starts from scratch.
                if (File.Exists(paymentFilePath))
                {
                    //delete payment file if it exists
                    try
                    {
                        File.Delete(paymentFilePath);
                    }
                    catch { }
                }
                return FileOrderPay.WriteFile(paymentFilePath, m_commonData.CustomerData, m_albumOrderData, m_commonData.AlbumData.AlbumTypeData, m_commonData.ConfigData.Currency, false, m_uploadOrder, GeneralUtils.GetAlbumImages(m_commonData).Count);
        }

        /// <summary>
        /// Wraps the four-argument SubmitOrder overload and shows its error text, or a generic
        /// message when that text is empty.
        /// </summary>
        private bool SubmitOrder(bool uploadOrder, string paymentFilePath, ref string orderPath)
        {
            this.Refresh();
            bool submitSuccess = false;
            string errorText = string.Empty;
            if (!(submitSuccess = SubmitOrder(uploadOrder, paymentFilePath, ref orderPath, ref errorText)))
                CultureSupport.ShowMessageBox(!String.IsNullOrEmpty(errorText) ? errorText : ApplicationTexts.Global.Text(10005), ApplicationTexts.Global.Text(2));
            return submitSuccess;
        }

        /// <summary>
        /// Runs the steps in order: payment file, payment, submission. Each step runs only if the
        /// one before it succeeded. PerformPayment may change m_phonePayment and m_uploadOrder
        /// through its ref parameters before submission reads them.
        /// </summary>
        private bool FinishOrder()
        {
            bool retValue = false;
            //store payment data
            if ((retValue = CreatePaymentFile(ref m_paymentFilePath)))
            {
                if ((retValue = PerformPayment(m_paymentFilePath, ref m_phonePayment, ref m_uploadOrder,
                    m_creditCardNumber, m_creditCardExpiryDate)))
                {
                    retValue = SubmitOrder(m_uploadOrder, m_paymentFilePath, ref m_orderPath);
                }
            }
            return retValue;
        }

        /// <summary>
        /// The first successful Finish sets m_finish and shows the report panel, and the next
        /// Finish closes the dialog with OK. A failed order closes it with Cancel and no close
        /// confirmation.
        /// </summary>
        private void wizardCtrl1_Finish(WizardCtrl sender, WizardCtrl.FinishEventArgs eventArgs)
        {
            bool operationSucceeded = false;
            if (!m_finish)
            {
                if (m_commonData.LocalConfig.SdkWorkflow)
                {
                    operationSucceeded = FinishOrder();
                }
                else if (m_commonData.LocalConfig.OrderSDK)
                {
                    operationSucceeded = FinishOrder();
                }
                else if (m_commonData.LocalConfig.FtpPay)
                {
                    if (!m_phonePayment)
                    {//internet payment
                        // For internet payment the already started payment is completed first.
                        // Only after it succeeds is the order submitted, and
                        // m_internetPaymentIsStarter is cleared.
                        if (!(operationSucceeded = GeneralUtils.FinishInternetPayment(m_paymentFilePath, m_albumOrderData, m_commonData)))
                        {
                            //ask user what to do
                            if (TryToCancelInternetPayment())
                            {
                                m_confirmClosing = false;
                                DialogResult = DialogResult.Cancel;
                                return;
                            }
                            else
                            {
                                // When the user chose neither to cancel nor to switch to phone
                                // payment, the wizard stays open so Finish can be pressed again.
                                if (!m_phonePayment)//no fallback to phone payment
                                    return;
                            }
                        }
                        else
                        {
                            m_internetPaymentIsStarter = false;
                            operationSucceeded = SubmitOrder(m_uploadOrder, m_paymentFilePath, ref m_orderPath);
                        }
                    }
                    // Also reached after TryToCancelInternetPayment switched to phone payment, so
                    // the fallback goes through FinishOrder.
                    if (m_phonePayment)
                        operationSucceeded = FinishOrder();
                }
                else
                {//order by phone
                    operationSucceeded = FinishOrder();
                }
                if (operationSucceeded)
                {
                    if (m_finish)
                        DialogResult = DialogResult.OK;
                    else
                    {
                        m_finish = true;
                        progressCtrl1.Value = progressCtrl1.Maximum;
                        btnPrev.Enabled = false;
                        // The report panel is added on demand and then opened with the report file
                        // from m_albumReportPath in webBrowser2.
                        if (!wizardCtrl1.Panels.Contains(wizardCtrlPanel6))
                            wizardCtrl1.Panels.Add(wizardCtrlPanel6);
                        wizardCtrl1.GoTo(wizardCtrl1.Panels.IndexOf(wizardCtrlPanel6));
                        webBrowser2.Navigate(new Uri(m_albumReportPath));
                    }
                }
                else
                {
                    m_confirmClosing = false;
                    DialogResult = DialogResult.Cancel;
                }
            }
            else
                DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// With upload, phone payment needs both AllowUploadOnPhonePayment and AllowPhonePayment.
        /// Without upload it follows AllowPhonePayment when card payment is allowed, and is always
        /// allowed when it is not.
        /// </summary>
        private bool AllowPhonePayment(bool uploadOrder)
        {
            bool allowPhonePayment = false;
            if (uploadOrder)
                allowPhonePayment = m_commonData.LocalConfig.AllowUploadOnPhonePayment && m_commonData.LocalConfig.AllowPhonePayment;
            else
                allowPhonePayment = m_commonData.LocalConfig.AllowCreditCardPayment ? m_commonData.LocalConfig.AllowPhonePayment : true;
            return allowPhonePayment;
        }
    }
}
