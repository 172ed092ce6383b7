/*
 * Drives the payment and shipping steps of the submit dialog and applies the dialog's theme. It
 * sets up the card-expiry and payment controls from local configuration, checks the shipping
 * fields, and copies them between the form and AlbumShippedCustomer entries. It also splits the
 * order's copies among several recipients. The shipment combo and m_lastSelection work together:
 * when the user switches recipient, the previous recipient is checked and saved before the next
 * one is loaded, and the copies list offers only the copies not yet given to others. GetShipment
 * or GetPickup then commits the chosen delivery to m_albumOrderData, and radio changes add or
 * remove a wizard panel. The theming methods read colours and images from
 * AlbumMakerRuntimeEnvironment, and the nested item classes supply combo entries whose ToString is
 * the shown text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Globalization;
using System.Data;
using System.Windows.Forms.VisualStyles;

using TelbeLia.Objects;
using AlbumMaker.Utils;
using TelbeLia.Utilities;


namespace AlbumMaker.Dialogs
{
    #region SubmitDlg

    public partial class SubmitDlg : Form
    {
        /// <summary>
        /// InitCreditCardCtrl
        /// </summary>
        protected void InitCreditCardCtrl()
        {
            // The lists are cleared first so that calling this method again does not add a second
            // copy of the year and month entries.
            cmbExtDateYear.Items.Clear();

            int validYearStart, i, j;
            bool allowPhonePayment, allowCreditCardPayment;

            DateTime rDateTime = DateTime.Now;

            validYearStart = rDateTime.Year;

            // Offers 21 years, from the current year Y through Y+20; the loop bound is inclusive.
            for (i = 0; i <= 20; i++)
            {
                cmbExtDateYear.Items.Add((validYearStart + i).ToString(""));
            }
            cmbExtDateYear.SelectedItem = validYearStart.ToString("00");

            cmbExpDateMonth.Items.Clear();

            // Months are added as two-digit text "01" to "12", and the current month is selected
            // by matching that same two-digit text.
            for (j = 1; j <= 12; j++)
            {
                cmbExpDateMonth.Items.Add(j.ToString("00"));
            }
            cmbExpDateMonth.SelectedItem = DateTime.Now.Month.ToString("00");

            // The assignment both sets the visibility of the final-price table and tests it, so
            // the labels inside are only adjusted when prices are shown.
            if (tlpFinalPrice.Visible = m_showPrices)
            {
                // The order price and tax labels, including the tax list, appear only when the
                // local configuration calculates taxes.
                lblFinOrderPriceCaption.Visible = lblFinOrderPrice.Visible =
                    lblFinTaxes.Visible = lstvFinTaxes.Visible = m_commonData.LocalConfig.CalcutateTaxes;

                // The conditional equals AllowOrderShipment && !HideShipmentPrice, so the shipment
                // price and the price including taxes show only for orders that can be shipped
                // with a visible shipment price.
                lblFinOrderPriceIncludingTaxesCaption.Visible = lblFinOrderPriceIncludingTaxes.Visible =
                    lblFinShipmentPriceCaption.Visible = lblFinShipmentPrice.Visible =
                    ((m_commonData.LocalConfig.AllowOrderShipment) ?
                    (!m_commonData.LocalConfig.HideShipmentPrice) : false);
            }

            // The shipment price-list link is shown only when shipment is allowed and a shipment
            // price URL is configured; clicking it goes through OpenURL.
            lblShipPriceList.Visible =
                ((m_commonData.LocalConfig.AllowOrderShipment) ?
                (!String.IsNullOrEmpty(m_commonData.LocalConfig.ShipmentPricesURL)) : false);

            lblPriceList.Visible = !String.IsNullOrEmpty(m_commonData.LocalConfig.PricesURL);

            // The asterisks mark mandatory fields, and they follow the same configuration flags
            // that CheckShipAddress enforces.
            lblShipAsteriskZipCode.Visible = m_commonData.LocalConfig.MandatoryZipCode;
            lblShipAsteriskPhtone2.Visible = m_commonData.LocalConfig.MandatoryPhone2;

            // When the country and state captions have the same text, the state field is hidden
            // and the country field stands for both, so the country becomes mandatory if either
            // the state or the country is mandatory; CheckShipAddress makes the same test.
            if (lblShipCountry.Text == lblShipState.Text)
            {
                lblShipState.Visible = false;
                txtShipState.Visible = false;
                lblShipAsteriskState.Visible = false;

                lblShipAsteriskCountry.Visible =
                    (m_commonData.LocalConfig.MandatoryState ||
                    m_commonData.LocalConfig.MandatoryCountry);
            }
            else
            {
                lblShipState.Visible = true;
                txtShipState.Visible = true;
                lblShipAsteriskState.Visible = m_commonData.LocalConfig.MandatoryState;
                lblShipAsteriskCountry.Visible = m_commonData.LocalConfig.MandatoryCountry;
            }

            // Phone payment depends on the upload order; card payment starts from configuration
            // and may be narrowed in the order-SDK branch below.
            allowPhonePayment = AllowPhonePayment(m_uploadOrder);
            allowCreditCardPayment = m_commonData.LocalConfig.AllowCreditCardPayment;

            // In the SDK-workflow, order-SDK and FTP-pay modes the card details panel is hidden
            // and the payment radios follow allowPhonePayment. Only the final branch shows the
            // card panel, and there it follows AllowCreditCardPayment.
            if (m_commonData.LocalConfig.SdkWorkflow)
            {
                lblOrderPaymentCaption.Visible = allowPhonePayment;
                radPhonePayment.Visible = allowPhonePayment;
                pboxPhonePaymentIcon.Visible = allowPhonePayment;

                lblExplain.Visible = allowPhonePayment;
                lblExplain.Visible = pboxCreditCardPaymentIcon.Visible = radCreditCardPayment.Visible = allowPhonePayment;
                pnlCreditCardDetails.Visible = false;
            }
            else if (m_commonData.LocalConfig.OrderSDK)
            {
                // In order-SDK mode, card payment also needs m_allowUploadOrder. The value is used
                // below to choose the default radio and to enable the card radio.
                allowCreditCardPayment = m_allowUploadOrder && m_commonData.LocalConfig.AllowCreditCardPayment;

                lblOrderPaymentCaption.Visible = allowPhonePayment;
                radPhonePayment.Visible = pboxPhonePaymentIcon.Visible = allowPhonePayment;

                lblExplain.Visible = allowPhonePayment;
                lblExplain.Visible = pboxCreditCardPaymentIcon.Visible = radCreditCardPayment.Visible = allowPhonePayment;
                pnlCreditCardDetails.Visible = false;
            }
            else if (m_commonData.LocalConfig.FtpPay)
            {
                lblOrderPaymentCaption.Visible = allowPhonePayment;
                lblExplain.Visible = pboxCreditCardPaymentIcon.Visible = radCreditCardPayment.Visible = allowPhonePayment;
                pboxPhonePaymentIcon.Visible = radPhonePayment.Visible = allowPhonePayment;
                pnlCreditCardDetails.Visible = false;
            }
            else
            {
                lblOrderPaymentCaption.Visible = allowPhonePayment;
                radPhonePayment.Visible = allowPhonePayment;
                pboxPhonePaymentIcon.Visible = allowPhonePayment;

                lblExplain.Visible = allowPhonePayment;
                lblExplain.Visible = pboxCreditCardPaymentIcon.Visible = radCreditCardPayment.Visible = m_commonData.LocalConfig.AllowCreditCardPayment;
                pnlCreditCardDetails.Visible = m_commonData.LocalConfig.AllowCreditCardPayment;
            }

            (allowCreditCardPayment ? radCreditCardPayment : radPhonePayment).Checked = true;

            // Each radio and its icon are enabled only when their payment kind is allowed.
            // Visibility is set by the branches above and enabled state here, independently of
            // each other.
            radPhonePayment.Enabled = pboxPhonePaymentIcon.Enabled = allowPhonePayment;
            radCreditCardPayment.Enabled = pboxCreditCardPaymentIcon.Enabled = allowCreditCardPayment;

            // Prices are drawn only when the dialog shows prices; the price data itself is not
            // recalculated here.
            if (m_showPrices)
            {
                DisplayOrderPrices();
            }
        }


        /// <summary>
        /// CheckShipAddress
        /// </summary>
        protected bool CheckShipAddress()
        {
            // The result stays true unless at least one checked control is empty after trimming.
            bool retVal = true;
            // First name, last name, first phone, street and city are always required; the
            // country, state, zip code and second phone are added below according to
            // configuration.
            List<Control> checkedControls = new List<Control>();

            checkedControls.Add(txtShipFirstName);
            checkedControls.Add(txtShipLastName);
            checkedControls.Add(txtShipPhone1);
            checkedControls.Add(txtShipStreet);
            checkedControls.Add(txtShipCity);

            // Same caption test as in InitCreditCardCtrl, so the validated fields match the
            // asterisks the user sees.
            if (lblShipCountry.Text == lblShipState.Text)
            {
                if (m_commonData.LocalConfig.MandatoryState ||
                    m_commonData.LocalConfig.MandatoryCountry)
                {
                    checkedControls.Add(cmbShipCountry);
                }
            }
            else
            {
                if (m_commonData.LocalConfig.MandatoryCountry)
                {
                    checkedControls.Add(cmbShipCountry);
                }

                if (m_commonData.LocalConfig.MandatoryState)
                {
                    checkedControls.Add(txtShipState);
                }
            }

            if (m_commonData.LocalConfig.MandatoryZipCode)
            {
                checkedControls.Add(txtShipZipCode);
            }

            if (m_commonData.LocalConfig.MandatoryPhone2)
            {
                checkedControls.Add(txtShipPhone2);
            }

            for (int i = 0; i < checkedControls.Count; i++)
            {
                // The assignment writes the trimmed text back into the control, so validation also
                // strips leading and trailing spaces, and a field of only spaces counts as empty.
                if (String.IsNullOrEmpty(checkedControls[i].Text = checkedControls[i].Text.Trim()))
                {
                    retVal = false;
                    // The original back colour is stored in Tag only when the control is not
                    // already red, so a second failed check does not overwrite the saved colour
                    // with red.
                    if (checkedControls[i].BackColor != Color.Red)
                    {
                        checkedControls[i].Tag = checkedControls[i].BackColor;
                    }
                    checkedControls[i].BackColor = Color.Red;
                }
                else if ((checkedControls[i].Tag != null) && (checkedControls[i].Tag is Color))
                {
                    // A field that now has text gets its saved colour back from Tag. Tag stays
                    // set, so later failures and corrections reuse the same original colour.
                    checkedControls[i].BackColor = (Color)checkedControls[i].Tag;
                }
            }

            return retVal;
        }


        /// <summary>
        /// CheckShipmentParam
        /// </summary>
        protected bool CheckShipmentParam()
        {
            // -1 marks a copies value that could not be read.
            int outVal = -1;

            // Any parse failure, such as empty text, non-digits or overflow, is caught and becomes
            // -1, which fails the check below.
            try
            {
                outVal = int.Parse(cmbShipCopyes.Text);
            }
            catch
            {
                outVal = -1;
            }

            // A negative or unreadable count moves focus to the copies combo and fails without
            // checking the address.
            if (outVal < 0)
            {
                cmbShipCopyes.Focus();
                return false;
            }
            else if (outVal == 0)
            {
                // A recipient with zero copies needs no address, so the fields are accepted
                // unchecked; GetShipment later removes such recipients.
                return true;
            }

            return CheckShipAddress();
        }


        /// <summary>
        /// SetShipmemnDetails
        /// </summary>
        private void SetShipmemnDetails(AlbumShippedCustomer shipmentTarget)
        {
            // Copies every stored field of the recipient into the form. StreetNumber is shown in
            // the neighbourhood box and is read back from it in GetShipmentDetails.
            txtShipFirstName.Text = shipmentTarget.FirstName;
            txtShipLastName.Text = shipmentTarget.LastName;
            txtShipPhone1.Text = shipmentTarget.Phone;
            txtShipPhone2.Text = shipmentTarget.Cellular;
            txtShipEMail.Text = shipmentTarget.Email;

            txtShipStreet.Text = shipmentTarget.Street;
            txtShipNeighborhood.Text = shipmentTarget.StreetNumber;
            txtShipZipCode.Text = shipmentTarget.ZipCode;
            txtShipCity.Text = shipmentTarget.City;
            txtShipState.Text = shipmentTarget.State;

            // The country list is rebuilt on every call, because the form is reloaded whenever
            // another recipient is selected.
            cmbShipCountry.Items.Clear();

            // With the country list enabled, a recipient without a country gets the current
            // region's entry from m_countriesMap, looked up by GeoId, if the map has one;
            // otherwise the text stays empty.
            if (m_commonData.LocalConfig.DisplayCountriesList)
            {
                cmbShipCountry.DropDownStyle = ComboBoxStyle.DropDown;

                AddCountriesList(cmbShipCountry, m_countriesMap);

                if (String.IsNullOrEmpty(shipmentTarget.Country))
                {
                    if (m_countriesMap.ContainsKey(RegionInfo.CurrentRegion.GeoId))
                    {
                        cmbShipCountry.Text = m_countriesMap[RegionInfo.CurrentRegion.GeoId];
                    }
                }
                else
                {
                    cmbShipCountry.Text = shipmentTarget.Country;
                }
            }
            else
            {
                // Both branches use DropDown style, so the user can type a country that is not in
                // the list.
                cmbShipCountry.DropDownStyle = ComboBoxStyle.DropDown;
                cmbShipCountry.Text = shipmentTarget.Country;
            }

            // FindStringExact returns -1 when the stored copies value is not among the offered
            // items, which clears the copies selection.
            cmbShipCopyes.SelectedIndex = cmbShipCopyes.FindStringExact(shipmentTarget.Copies.ToString());

            if (cmbShipmentMethod.Items.Count > 0)
            {
                // Math.Max maps a not-found method (index -1) to the first entry, so a recipient
                // with an empty or unknown method shows method 0.
                cmbShipmentMethod.SelectedIndex = Math.Max(0, cmbShipmentMethod.FindStringExact(shipmentTarget.ShipMethod));
            }
        }


        /// <summary>
        /// GetShipmentDetails
        /// </summary>
        private bool GetShipmentDetails(AlbumShippedCustomer shipmentTarget)
        {
            // Nothing is written to the target unless validation passes, so a failed check leaves
            // the stored recipient unchanged.
            if (!CheckShipmentParam())
            {
                return false;
            }

            // Values are stored trimmed, matching the trimming that CheckShipAddress applied to
            // the checked controls.
            shipmentTarget.FirstName = txtShipFirstName.Text.Trim();
            shipmentTarget.LastName = txtShipLastName.Text.Trim();
            shipmentTarget.Phone = txtShipPhone1.Text.Trim();
            shipmentTarget.Cellular = txtShipPhone2.Text.Trim();
            shipmentTarget.Email = txtShipEMail.Text.Trim();

            shipmentTarget.Street = txtShipStreet.Text.Trim();
            shipmentTarget.StreetNumber = txtShipNeighborhood.Text.Trim();
            shipmentTarget.ZipCode = txtShipZipCode.Text.Trim();
            shipmentTarget.City = txtShipCity.Text.Trim();
            shipmentTarget.State = txtShipState.Text.Trim();
            shipmentTarget.Country = cmbShipCountry.Text.Trim();

            // CheckShipmentParam has already parsed this same text as a non-negative int, so the
            // conversion succeeds here.
            shipmentTarget.Copies = Convert.ToInt32(cmbShipCopyes.Text);
            // The method is stored as the combo text, the same text that SetShipmemnDetails later
            // matches with FindStringExact.
            shipmentTarget.ShipMethod = cmbShipmentMethod.Text;

            return true;
        }


        /// <summary>
        /// GetShipment
        /// </summary>
        protected bool GetShipment()
        {
            // Only the recipient currently on screen is saved here; the others were saved when the
            // user switched away from them in OnCmbShipmentSelectionChange.
            if (!GetShipmentDetails(m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex]))
            {
                return false;
            }

            // The copies of all recipients must add up to the order's copies. For example, an
            // order of 5 split as 3 and 1 sums to 4, so the copies combo turns red and the step
            // fails.
            long count = 0;

            for (int i = 0; i < m_albumOrderData.ShippedCustomers.Count; i++)
            {
                count += m_albumOrderData.ShippedCustomers[i].Copies;
            }

            if (m_albumOrderData.OrderData.Copies != count)
            {
                cmbShipCopyes.BackColor = Color.Red;
                cmbShipCopyes.Focus();
                return false;
            }

            // The loop runs backwards so that RemoveAt does not shift entries not yet visited.
            // Recipients with no method or zero copies are dropped only after the sum check has
            // passed.
            for (int i = m_albumOrderData.ShippedCustomers.Count - 1; i >= 0; i--)
            {
                if ((String.IsNullOrEmpty(m_albumOrderData.ShippedCustomers[i].ShipMethod)) ||
                    (m_albumOrderData.ShippedCustomers[i].Copies == 0))
                {
                    m_albumOrderData.ShippedCustomers.RemoveAt(i);
                }
            }

            return true;
        }


        /// <summary>
        /// GetPickup
        /// </summary>
        protected bool GetPickup()
        {
            bool retVal = false;

            // Exactly one pickup row must be selected; with none or several, a message is shown
            // and the method returns false.
            if (ltvPickupPoints.SelectedItems.Count == 1)
            {
                SelfPickupPointData pickupPointData = new SelfPickupPointData();
                // All of the order's copies go to the single pickup point; the long count is cast
                // to int.
                pickupPointData.Copies = (int)m_albumOrderData.OrderData.Copies;

                ListViewItem rowData = ltvPickupPoints.SelectedItems[0];

                for (int i = 0; i < rowData.SubItems.Count; i++)
                {
                    // Each cell is paired with the header of the column at the same index, giving
                    // name/value items for the pickup dialog.
                    pickupPointData.Items.Add(new SelfPickupPointData.SelfPickupPointDataItem(ltvPickupPoints.Columns[i].Text, rowData.SubItems[i].Text));
                }

                PickupPointUserDlg pickupPointUserDlg = new PickupPointUserDlg(pickupPointData);

                // Only an OK result commits the point, replacing any earlier pickup points with
                // this single one.
                if (pickupPointUserDlg.ShowDialog() == DialogResult.OK)
                {
                    m_albumOrderData.PickupPoints.Clear();
                    m_albumOrderData.PickupPoints.Add(pickupPointData);
                    retVal = true;
                }
            }
            else
            {
                // Both message texts are looked up in ApplicationTexts by numeric id.
                new MsgUserDlg(ApplicationTexts.Global.Text(60482),
                    ApplicationTexts.Global.Text(11)).ShowDialog();
            }

            return retVal;
        }


        /// <summary>
        /// cmbCopyes_SelectionChangeCommitted
        /// </summary>
        private void cmbCopyes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The range guard skips the update when no recipient is selected or the index is past
            // the list.
            if (cmbShipment.SelectedIndex >= 0 && cmbShipment.SelectedIndex < m_albumOrderData.ShippedCustomers.Count)
            {
                // The copies items are always added as strings in OnCmbShipmentSelectionChange, so
                // the cast holds and the text parses as a number.
                m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex].Copies = int.Parse((string)cmbShipCopyes.SelectedItem);

                // Prices are recalculated from the changed copies before they are redrawn.
                CalculateOrderPrices();

                if (m_showPrices)
                {
                    DisplayOrderPrices();
                }
            }
        }


        /// <summary>
        /// OnCmbShipmentSelectionChange
        /// </summary>
        private void OnCmbShipmentSelectionChange()
        {
            // For a single-copy order the copies list is only "1", so the chosen recipient always
            // gets that copy and the current method. The previous recipient is neither checked nor
            // saved, and m_lastSelection is left unchanged.
            if (m_albumOrderData.OrderData.Copies == 1)
            {
                cmbShipCopyes.Items.Clear();
                SetShipmemnDetails(m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex]);

                // Items.Add returns the index of the new item, so this adds "1" and selects it in
                // one step.
                cmbShipCopyes.SelectedIndex = cmbShipCopyes.Items.Add("1");
                m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex].Copies = int.Parse((string)cmbShipCopyes.SelectedItem);
                // SetShipmemnDetails has just selected the method, so SelectedItem is the
                // recipient's stored method or the first method.
                m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex].ShipMethod = (string)cmbShipmentMethod.SelectedItem;

                CalculateOrderPrices();

                if (m_showPrices)
                {
                    DisplayOrderPrices();
                }
            }
            else
            {
                // m_lastSelection is -1 before the first selection. The first recipient is then
                // offered 0 to all copies and defaults to all of them; for example, 3 copies gives
                // "0" to "3" with "3" selected.
                if (m_lastSelection == -1)
                {
                    cmbShipCopyes.Items.Clear();
                    SetShipmemnDetails(m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex]);

                    for (int i = 0; i <= m_albumOrderData.OrderData.Copies; i++)
                    {
                        cmbShipCopyes.Items.Add(i.ToString());
                    }

                    cmbShipCopyes.SelectedIndex = cmbShipCopyes.Items.Count - 1;
                    m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex].Copies = int.Parse((string)cmbShipCopyes.SelectedItem);
                    m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex].ShipMethod = (string)cmbShipmentMethod.SelectedItem;

                    CalculateOrderPrices();

                    if (m_showPrices)
                    {
                        DisplayOrderPrices();
                    }

                    // Records the recipient on screen, so the next switch knows whose fields to
                    // save.
                    m_lastSelection = cmbShipment.SelectedIndex;
                }
                else
                {
                    // Before leaving the previous recipient its form fields are checked and saved.
                    // A recipient with no copies is skipped by short-circuit, so its edits are not
                    // saved and it cannot block the switch.
                    if (m_albumOrderData.ShippedCustomers[m_lastSelection].Copies <= 0 ||
                        GetShipmentDetails(m_albumOrderData.ShippedCustomers[m_lastSelection]))
                    {
                        cmbShipCopyes.Items.Clear();

                        // The copies left for this recipient are the order total minus every other
                        // recipient's copies. For example, an order of 5 with others holding 2 and
                        // 1 leaves 2, giving the items "0" to "2".
                        long allCopies = m_albumOrderData.OrderData.Copies;

                        for (int i = 0; i < m_albumOrderData.ShippedCustomers.Count; i++)
                        {
                            if (i != cmbShipment.SelectedIndex)
                            {
                                allCopies -= m_albumOrderData.ShippedCustomers[i].Copies;
                            }
                        }

                        // If others already hold more than the total, allCopies is negative and
                        // the list stays empty.
                        for (int i = 0; i <= allCopies; i++)
                        {
                            cmbShipCopyes.Items.Add(i.ToString());
                        }

                        // Updated before the lines below, which use it as the index of the newly
                        // selected recipient.
                        m_lastSelection = cmbShipment.SelectedIndex;

                        bool needToRecalculate = false;

                        // A recipient with no copies, or more than the whole order, is given the
                        // remaining copies. In the example above, a recipient holding 0 gets 2.
                        if ((m_albumOrderData.ShippedCustomers[m_lastSelection].Copies == 0) ||
                            (m_albumOrderData.ShippedCustomers[m_lastSelection].Copies > m_albumOrderData.OrderData.Copies))
                        {
                            m_albumOrderData.ShippedCustomers[m_lastSelection].Copies = allCopies;
                            needToRecalculate = true;
                        }

                        if ((String.IsNullOrEmpty(m_albumOrderData.ShippedCustomers[m_lastSelection].ShipMethod))
                            && (cmbShipmentMethod.Items.Count > 0))
                        {
                            // An empty method defaults to the first method. SelectedIndex equals
                            // m_lastSelection at this point, so the same recipient is updated.
                            m_albumOrderData.ShippedCustomers[cmbShipment.SelectedIndex].ShipMethod = (string)cmbShipmentMethod.Items[0];
                            needToRecalculate = true;
                        }

                        // Prices are recalculated only when copies or method were filled in here,
                        // because a recipient loaded unchanged does not alter the totals.
                        if (needToRecalculate)
                        {
                            CalculateOrderPrices();
                            if (m_showPrices)
                            {
                                DisplayOrderPrices();
                            }
                        }

                        // Loading runs after the copies list is rebuilt, so FindStringExact in
                        // SetShipmemnDetails can find the recipient's count among the new items.
                        SetShipmemnDetails(m_albumOrderData.ShippedCustomers[m_lastSelection]);
                    }
                    else
                    {
                        // When the previous recipient fails validation, the combo goes back to it,
                        // keeping its red-marked fields on screen. Setting SelectedIndex from code
                        // does not raise SelectionChangeCommitted, so this does not re-enter.
                        cmbShipment.SelectedIndex = m_lastSelection;
                    }
                }

            }
        }


        /// <summary>
        /// cmbShipment_SelectionChangeCommitted
        /// </summary>
        private void cmbShipment_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnCmbShipmentSelectionChange();
        }


        /// <summary>
        /// radPayment_CheckedChanged
        /// </summary>
        private void radPayment_CheckedChanged(object sender, EventArgs e)
        {
            // The handler serves both payment radios and reads only the phone radio.
            // m_phonePayment records the choice for the rest of the dialog.
            m_phonePayment = radPhonePayment.Checked;
            // In FTP-pay mode the card panel's enabled state is left alone; InitCreditCardCtrl
            // hides the panel in that mode.
            if (!m_commonData.LocalConfig.FtpPay)
            {
                pnlCreditCardDetails.Enabled = !m_phonePayment;
            }

            if (!m_hideWebIntegrationCtrl)
            {
                if (!m_phonePayment)
                {
                    // The Contains checks keep wizardCtrlPanel6 in the wizard at most once, placed
                    // directly after wizardCtrlPanel5 when card payment is chosen and removed for
                    // phone payment.
                    if (!wizardCtrl1.Panels.Contains(wizardCtrlPanel6))
                    {
                        wizardCtrl1.Panels.Insert(wizardCtrl1.Panels.IndexOf(wizardCtrlPanel5) + 1, wizardCtrlPanel6);
                        // The progress maximum is kept at panel count + 1 after both insert and
                        // removal, so the progress bar matches the number of steps.
                        progressCtrl1.Maximum = wizardCtrl1.Panels.Count + 1;
                        progressCtrl1.Refresh();
                    }
                }
                else
                {
                    if (wizardCtrl1.Panels.Contains(wizardCtrlPanel6))
                    {
                        wizardCtrl1.Panels.Remove(wizardCtrlPanel6);
                        progressCtrl1.Maximum = wizardCtrl1.Panels.Count + 1;
                        progressCtrl1.Refresh();
                    }
                }
            }
        }


        /// <summary>
        /// txtCreditCardNumver_KeyPress
        /// </summary>
        private void txtCreditCardNumver_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace are let through; every other key
            // press is marked handled and dropped.
            e.Handled = !(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar));
        }


        private void OpenURL(string url)
        {
            // Lab users never open the price links; for everyone else the URL is opened with an
            // affiliate id.
            if (!m_commonData.IsLabUser)
            {
                // Open URL
                string aff = String.Empty;

                // In order-SDK mode the end user's id is used when present, falling back to the
                // customer number; in all other modes the customer number is used.
                if (m_commonData.LocalConfig.OrderSDK)
                {
                    if (String.IsNullOrEmpty(m_endUserData.UserId))
                    {
                        aff = m_customerData.Number;
                    }
                    else
                    {
                        aff = m_endUserData.UserId;
                    }
                }
                else
                {
                    aff = m_customerData.Number;
                }

                AffiliateIdUtil.OpenURL(url, aff);
            }
        }

        private void imageLabelCtrl1_Click(object sender, EventArgs e)
        {
            OpenURL(m_commonData.LocalConfig.PricesURL);
        }

        private void lblShipPriceList_Click(object sender, EventArgs e)
        {
            OpenURL(m_commonData.LocalConfig.ShipmentPricesURL);
        }


        /// <summary>
        /// chkDontShowExplanationScreen_Click
        /// </summary>
        private void chkDontShowExplanationScreen_Click(object sender, EventArgs e)
        {
            // Writes "0" to the EXPLANATION_SCREEN_ORDER key of the DISPLAY section when the box
            // is checked, and "1" otherwise, in the profile file named by MainForm.Profile.
            Win32Api.WritePrivateProfileString("DISPLAY", "EXPLANATION_SCREEN_ORDER",
                (chkDontShowExplanationScreen.Checked ? 0 : 1).ToString(), m_commonData.MainForm.Profile);
        }


        /// <summary>
        /// CustomizeMainArea
        /// </summary>
        protected void CustomizeMainArea()
        {
            // Color.Empty means the theme does not set that element, so each of the four colours
            // below is applied only when defined, and designer colours stay otherwise.
            Color elementColor = Color.Empty;

            if ((elementColor = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaBackColor")) != Color.Empty)
            {
                BackColor = wizardCtrl1.BackColor = pnlButtons.BackColor = elementColor;
                listViewAlbumPages.BackColor = elementColor;
                // The page list's selection background uses the main back colour, so selected
                // pages differ from others only by text and frame colours.
                listViewAlbumPages.SelBgColor = elementColor;
            }

            if ((elementColor = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaTextColor")) != Color.Empty)
            {
                ForeColor = wizardCtrl1.ForeColor = pnlButtons.ForeColor = elementColor;
                listViewAlbumPages.SelColor = elementColor;
                listViewAlbumPages.TextColor = elementColor;
                listViewAlbumPages.SelectedTextColor = elementColor;
                listViewAlbumPages.FrameColor = elementColor;
            }

            // The list colours are applied to the order-detail inputs, which are the combos, text
            // boxes and copies counter listed here.
            if ((elementColor = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.ListBackgroundColor")) != Color.Empty)
            {
                cmbAlbumCover.BackColor = elementColor;
                cmbColorCorrection.BackColor = elementColor;
                cmbFinishing.BackColor = elementColor;
                txtCity.BackColor = elementColor;
                txtComment.BackColor = elementColor;
                numCopies.BackColor = elementColor;
                cmbCountry.BackColor = elementColor;
                txtEMail.BackColor = elementColor;
                txtFirstName.BackColor = elementColor;
                txtLastName.BackColor = elementColor;
                txtPhone1.BackColor = elementColor;
                txtPhone2.BackColor = elementColor;
                txtState.BackColor = elementColor;
                txtStreet.BackColor = elementColor;
                txtNeighborhood.BackColor = elementColor;
                txtZipCode.BackColor = elementColor;
            }

            if ((elementColor = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.ListTextColor")) != Color.Empty)
            {
                cmbAlbumCover.ForeColor = elementColor;
                cmbColorCorrection.ForeColor = elementColor;
                cmbFinishing.ForeColor = elementColor;
                txtCity.ForeColor = elementColor;
                txtComment.ForeColor = elementColor;
                numCopies.ForeColor = elementColor;
                cmbCountry.ForeColor = elementColor;
                txtEMail.ForeColor = elementColor;
                txtFirstName.ForeColor = elementColor;
                txtLastName.ForeColor = elementColor;
                txtPhone1.ForeColor = elementColor;
                txtPhone2.ForeColor = elementColor;
                txtState.ForeColor = elementColor;
                txtStreet.ForeColor = elementColor;
                txtNeighborhood.ForeColor = elementColor;
                txtZipCode.ForeColor = elementColor;
            }
        }


        /// <summary>
        /// CustomizateTopPanel
        /// </summary>
        protected void CustomizateTopPanel()
        {
            // The logo's designer position is captured on the first call only, so later calls
            // still mirror and crop from that position after the logo has been moved for
            // right-to-left.
            if (m_logoDesingLocation.IsEmpty)
            {
                m_logoDesingLocation = new Point(pboxLogo.Location.X, pboxLogo.Location.Y);
            }

            Image elementImage = null;
            Image topBackgroundImage = null;

            // The header image is stretched to the header picture box's client size, and the box
            // is hidden when the theme has no header image.
            if (pboxTop.Visible = ((elementImage = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.TopPanel")) != null))
            {
                Rectangle clientRect = pboxTop.ClientRectangle;
                topBackgroundImage = new Bitmap(clientRect.Width, pboxTop.ClientRectangle.Height);

                Graphics graph = Graphics.FromImage(topBackgroundImage);

                graph.DrawImage(elementImage, new Rectangle(0, 0, topBackgroundImage.Width, topBackgroundImage.Height),
                    new Rectangle(0, 0, elementImage.Width, elementImage.Height), GraphicsUnit.Pixel);
                // The Graphics object is disposed after drawing, while the bitmap is kept as the
                // picture box image.
                graph.Dispose();

                pboxTop.Image = topBackgroundImage;
            }

            // The logo background is cut from the stretched header at the logo's designer
            // position, so the logo blends into the header behind it.
            if (pboxLogo.Visible = ((elementImage = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.LogoPanel")) != null))
            {
                Rectangle clientRect = pboxLogo.ClientRectangle;
                Bitmap logoBgImage = new Bitmap(clientRect.Width, pboxLogo.ClientRectangle.Height);

                Graphics graph = Graphics.FromImage(logoBgImage);

                // Without a header image the logo bitmap keeps its initial transparent pixels
                // behind the logo.
                if (topBackgroundImage != null)
                {
                    graph.DrawImage(topBackgroundImage, new Rectangle(0, 0, logoBgImage.Width, logoBgImage.Height),
                        new Rectangle(m_logoDesingLocation.X, m_logoDesingLocation.Y, logoBgImage.Width, logoBgImage.Height), GraphicsUnit.Pixel);
                }
                // The logo is centred, and it is scaled down when it is larger than the box,
                // because the source rectangle is always the whole image. For example, a 100x40
                // logo in a 200x60 box is drawn at (50,10) with size 100x40, and a 300x80 logo is
                // drawn at (0,0) squeezed to 200x60.
                graph.DrawImage(elementImage, new Rectangle(Math.Max(0, (logoBgImage.Width - elementImage.Width) / 2),
                    Math.Max(0, (logoBgImage.Height - elementImage.Height) / 2), Math.Min(logoBgImage.Width, elementImage.Width),
                    Math.Min(logoBgImage.Height, elementImage.Height)), new Rectangle(0, 0, elementImage.Width, elementImage.Height), GraphicsUnit.Pixel);
                graph.Dispose();

                pboxLogo.Image = logoBgImage;

                // For right-to-left layouts the logo is mirrored to the same distance from the
                // parent's right edge as its designer distance from the left.
                if (RightToLeft == RightToLeft.Yes)
                {
                    pboxLogo.Location = new Point(pboxLogo.Parent.ClientRectangle.Width - pboxLogo.Width - m_logoDesingLocation.X, m_logoDesingLocation.Y);
                }
            }
        }


        /// <summary>
        /// CustomizateBottomPanel
        /// </summary>
        protected void CustomizateBottomPanel()
        {
            // The image is assigned directly, and the picture box is shown only when the theme
            // supplies a bottom image.
            pboxBottom.Visible = ((pboxBottom.Image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.BottomPanel")) != null);
        }


        /// <summary>
        /// CustomizateWizardButtonsPanel
        /// </summary>
        protected void CustomizateWizardButtonsPanel()
        {
            Image elementImage = null;
            Image buttonsBackgroundImage = null;

            if (pboxButtonsBackground.Visible = ((elementImage = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.ButtonsPanel")) != null))
            {
                // The theme's button-panel image is stretched to the size of the background
                // picture box.
                buttonsBackgroundImage = new Bitmap(pboxButtonsBackground.ClientRectangle.Width, pboxButtonsBackground.ClientRectangle.Height);

                Graphics graph = Graphics.FromImage(buttonsBackgroundImage);

                graph.DrawImage(elementImage, new Rectangle(0, 0, buttonsBackgroundImage.Width, buttonsBackgroundImage.Height),
                    new Rectangle(0, 0, elementImage.Width, elementImage.Height), GraphicsUnit.Pixel);
                graph.Dispose();

                // These controls sit over the background. Each gets its own bitmap cut from the
                // stretched image at its Bounds, taken as coordinates in that image, so they
                // appear to share the panel's background.
                Control[] controlsBackgroundImage = new Control[]{btnNext, btnPrev, btnHelp, label23, lblAlbumDescription};

                for (int i = 0; i < controlsBackgroundImage.Length; i++)
                {
                    controlsBackgroundImage[i].BackgroundImage = new Bitmap(controlsBackgroundImage[i].Bounds.Width,
                        controlsBackgroundImage[i].Bounds.Height);
                    graph = Graphics.FromImage(controlsBackgroundImage[i].BackgroundImage);

                    graph.DrawImage(buttonsBackgroundImage, new Rectangle(0, 0, controlsBackgroundImage[i].BackgroundImage.Width,
                        controlsBackgroundImage[i].BackgroundImage.Height), controlsBackgroundImage[i].Bounds, GraphicsUnit.Pixel);
                    graph.Dispose();

                    // In right-to-left layouts each control slice is mirrored horizontally, and
                    // below the whole background is mirrored in the same way.
                    if (RightToLeft == RightToLeft.Yes)
                    {
                        controlsBackgroundImage[i].BackgroundImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }
                }

                pboxButtonsBackground.Image = buttonsBackgroundImage;

                if (RightToLeft == RightToLeft.Yes)
                {
                    pboxButtonsBackground.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
            }
        }

        #endregion

        #region Controlss event

        // --------------------------------------------------------------------------------
        #region Controls event

        private void btnHelp_Click(object sender, EventArgs e)
        {
            m_commonData.ShowHelp("AlbumMakerHelp.htm");
        }

        #endregion

        #region Callbacks

        private void numCopies_ValueChanged(object sender, EventArgs e)
        {
            OnNumCopiesValueChanged();
        }

        private void radOrderShipment_CheckedChanged(object sender, EventArgs e)
        {
            // Each flag is read from its own radio; this handler refreshes the shipment and pickup
            // areas and the prices after a change of delivery.
            m_albumOrderData.Shipment = radOrderShipment.Checked;
            m_albumOrderData.Pickup = radOrderSelfPickup.Checked;

            tlpShipment.Visible = m_albumOrderData.Shipment;
            // The pickup-points table appears only when pickup is chosen and the configuration
            // allows pickup points.
            tlpSelfPickupPoints.Visible = (m_albumOrderData.Pickup && m_commonData.LocalConfig.AllowOrderSelfPickupPoints);

            // Prices are recalculated because switching between shipment and pickup can change the
            // totals.
            CalculateOrderPrices();

            if (m_showPrices)
            {
                DisplayOrderPrices();
            }
        }

        #region Self pickup
        private void cmbSelfPickupPointsTabes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnCmbSelfPickupPointsTabesSelection();
        }
        #endregion

        #region copy count

        private void txtCdCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Like the card number box, the count box accepts only digits and control keys.
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        #endregion

        #endregion

        #region Validation pattern

        // --------------------------------------------------------------------------------
        #region Expresions

        // email check
        protected static string m_matchEmailPattern =
            @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
            @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
            @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

        #endregion

        #region protected class CmbAlbumCoversItem

        /// <summary>
        /// CmbAlbumCoversItem
        /// </summary>
        protected class CmbAlbumCoversItem
        {
            /// <summary>
            /// m_coverData holds either a folder path string or an AlbumCoverData, depending on
            /// which constructor built the item; m_isEditableCover tells which.
            /// </summary>
            private string m_name = String.Empty;
            private bool m_isEditableCover = true;
            private object m_coverData = null;
            private Image m_preview = null;

            #region Public Porperty

            /// <summary>
            /// Name
            /// </summary>
            public string Name
            {
                get
                {
                    return m_name;
                }
            }

            /// <summary>
            /// Preview
            /// </summary>
            public Image Preview
            {
                get
                {
                    return m_preview;
                }
            }

            /// <summary>
            /// IsExtenalCover
            /// </summary>
            public bool IsExtenalCover
            {
                // Always the inverse of IsEditableCover.
                get
                {
                    return !m_isEditableCover;
                }
            }

            /// <summary>
            /// IsEditableCover
            /// </summary>
            public bool IsEditableCover
            {
                get
                {
                    return m_isEditableCover;
                }
            }

            /// <summary>
            /// CoverData
            /// </summary>
            public object CoverData
            {
                get
                {
                    return m_coverData;
                }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// CmbAlbumCoversItem
            /// </summary>
            public CmbAlbumCoversItem(string name, string editableCoverPath)
            {
                // For an editable cover, CoverData is the folder path, and the preview is
                // SampleImage.jpg inside that folder.
                m_name = name;
                m_isEditableCover = true;
                m_coverData = editableCoverPath;
                m_preview = CreateImage(Path.Combine(editableCoverPath, "SampleImage.jpg"));
            }

            /// <summary>
            /// CmbAlbumCoversItem
            /// </summary>
            public CmbAlbumCoversItem(string name, CommonData commonData, AlbumCoverData albumCoverData)
            {
                // For a cover of the album type, CoverData is the AlbumCoverData, and the preview
                // path is AlbumFolder, then the album type name, then the cover's picture file.
                m_name = name;
                m_isEditableCover = false;
                m_coverData = albumCoverData;
                m_preview = CreateImage(Path.Combine(commonData.ConfigData.AlbumFolder, Path.Combine(commonData.AlbumData.AlbumTypeData.Name, albumCoverData.PictureFileName)));
            }

            #endregion

            #region Overrides

            /// <summary>
            /// ToString
            /// </summary>
            public override String ToString()
            {
                // The combo box shows the item's name through ToString.
                return m_name;
            }

            #endregion

            #region static Methods

            #endregion
        }

        #endregion

        #region protected class CmbColorCorretionItem

        /// <summary>
        /// CmbColorCorretionItem
        /// </summary>
        protected class CmbColorCorretionItem
        {
            private string m_name = String.Empty;
            /// <summary>
            /// The price and colour-correction type are fixed at construction; the item only
            /// carries them for the combo.
            /// </summary>
            private double m_price = 0;
            private ColorCorrectTypes m_colorCorrect;

            #region Public Porperty

            /// <summary>
            /// Name
            /// </summary>
            public string Name
            {
                get
                {
                    return m_name;
                }
            }

            /// <summary>
            /// Price
            /// </summary>
            public double Price
            {
                get
                {
                    return m_price;
                }
            }

            /// <summary>
            /// ColorCorrect
            /// </summary>
            public ColorCorrectTypes ColorCorrect
            {
                get
                {
                    return m_colorCorrect;
                }
            }

            #endregion

            #region Constructors
            /// <summary>
            /// CmbColorCorretionItem
            /// </summary>
            public CmbColorCorretionItem(string name, double price, ColorCorrectTypes colorCorrect)
            {
                m_name = name;
                m_price = price;
                m_colorCorrect = colorCorrect;
            }

            #endregion

            #region Overrides
            
            /// <summary>
            /// ToString
            /// </summary>
            public override String ToString()
            {
                return m_name;
            }

            #endregion
        }

        #endregion

        #region protected class CmbFinishigItem

        /// <summary>
        /// CmbFinishigItem
        /// </summary>
        protected class CmbFinishigItem
        {
            private string m_name = String.Empty;
            private double m_price = 0;
            private AlbumFinishingData m_albumFinishingData = null;


            #region Public Porperty

            /// <summary>
            /// Name
            /// </summary>
            public string Name
            {
                get
                {
                    return m_name;
                }
            }

            /// <summary>
            /// FinishingMethod
            /// </summary>
            public String FinishingMethod
            {
                get
                {
                    // A finishing item without finishing data reports an empty method name instead
                    // of null.
                    if (m_albumFinishingData == null)
                    {
                        return String.Empty;
                    }

                    return m_albumFinishingData.Name;
                }
            }

            /// <summary>
            /// Price
            /// </summary>
            public double Price
            {
                get
                {
                    return m_price;
                }
            }

            /// <summary>
            /// AlbumFinishing
            /// </summary>
            public AlbumFinishingData AlbumFinishing
            {
                get
                {
                    return m_albumFinishingData;
                }
            }

            #endregion

            #region Constructors
            /// <summary>
            /// CmbFinishigItem
            /// </summary>
            public CmbFinishigItem(string name, AlbumFinishingData albumFinishingData, double price)
            {
                m_name = name;
                m_price = price;
                m_albumFinishingData = albumFinishingData;
            }

            #endregion

            #region Overrides

            /// <summary>
            /// ToString
            /// </summary>
            public override String ToString()
            {
                // The combo shows the display name, not the finishing method name.
                return Name;
            }

            #endregion
        }

        #endregion

        #region protected class CmbSelfPickupPointsTabesItem

        /// <summary>
        /// CmbSelfPickupPointsTabesItem
        /// </summary>
        protected partial class CmbSelfPickupPointsTabesItem
        {
            /// <summary>
            /// The table is stored as passed, so the item reflects later changes to that DataTable.
            /// </summary>
            private DataTable m_dataTable = null;

            /// <summary>
            /// Holds one table of pickup points.
            /// </summary>
            public CmbSelfPickupPointsTabesItem(DataTable dataTable)
            {
                m_dataTable = dataTable;
            }

            /// <summary>
            /// The table of pickup points this item stands for.
            /// </summary>
            public DataTable DataTable
            {
                get { return m_dataTable; }
            }

            public override String ToString()
            {
                // The combo shows each pickup table by its TableName.
                return m_dataTable.TableName;
            }
        }

        #endregion

        #endregion
    }

    #endregion
}
