/*
 * Takes a submitted album order through payment and then through packaging or upload, and handles
 * the wizard controls for delivery, pickup points, CD output and prices. PerformPayment and
 * SubmitOrder pick their path from LocalConfig flags in a fixed order: SdkWorkflow first, then
 * OrderSDK, then FtpPay (payment only), and otherwise the built-in online card payment with zip or
 * FTP upload. Both read and update the shared m_albumOrderData, and PerformPayment passes the
 * phone-payment and upload choices back by ref for SubmitOrder to use. CalculateOrderPrices writes
 * the PriceData and TotalPrice that payment later reads, so prices must be recalculated after any
 * order change. Pickup points are loaded from a PickupPoints.dat file beside the executable into
 * m_dataSet and shown per table.
 */
#region Using directives

using AlbumMaker.Utils;
using MPAlbumSDK_lib;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using OrderRoutineSDK;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
#endregion

namespace AlbumMaker.Dialogs
{
	public partial class SubmitDlg : Form
	{
        /// <summary>
        /// Returns true when payment succeeded or is not needed here. phonePayment and uploadOrder
        /// are ref so that a fallback to phone payment after an online failure can switch the
        /// caller to phone mode and may turn off upload.
        /// </summary>
        private bool PerformPayment(string paymentFilePath, ref bool phonePayment, ref bool uploadOrder, string creditCardNumber, DateTime creditCardExpiryDate)
		{
			bool result = false;
			string message = string.Empty;
            if (m_commonData.LocalConfig.SdkWorkflow)
            {
                // The assignment makes phonePayment the opposite of uploadOrder, so in the SDK
                // workflow a non-uploaded order is always treated as paid by phone (offline).
                // Payment then happens later in SubmitOrder through SDKWrapper.Pay.
                if (phonePayment = !uploadOrder)
                {
                    m_albumOrderData.PaymentType = PaymentTypes.Offline;
                }
                result = true;
            }
            else if (m_commonData.LocalConfig.OrderSDK)
            {
                if (phonePayment)
                {
                    // PerformPhonedPayment's result becomes the method's result; the payment type
                    // is marked Offline only when it succeeds.
                    if (result = GeneralUtils.PerformPhonedPayment (m_commonData))
                    {
                        m_albumOrderData.PaymentType = PaymentTypes.Offline;
                    }
                }
                else
                {
                    // Every order field sent to the SDK is built from the current album order.
                    // Delivery comes from the m_uploadOrder field, which the sending radio buttons
                    // set, and not from the uploadOrder argument.
                    OrderRoutine_OrderData order = new OrderRoutine_OrderData();

                    order.OrderId = m_albumOrderData.OrderData.Number;
                    order.OrderCreationDateTime = DateTime.Now;
                    order.OrderType = m_albumOrderData.CoverName;
                    order.OrderCoverColor = m_albumOrderData.CoverColor;
                    order.OrderCoverMaterial = m_albumOrderData.CoverMaterial;
                    order.OrderColorCorrection = m_albumOrderData.OrderData.RequestColorCorrect;
                    order.OrderFinishing = m_albumOrderData.Finishing;
                    order.OrderPageCount = AlbumOrderData.CalcMiddlePagesNumber(m_albumOrderData, m_commonData.AlbumData.AlbumTypeData);
                    order.OrderImageCount = GeneralUtils.GetAlbumImages(m_commonData).Count;
                    order.OrderCopiesCount = (int)m_albumOrderData.OrderData.Copies;
                    order.OrderAdditonalOutputCount = m_albumOrderData.OrderData.CDOutput;
                    order.OrderDelivery = m_uploadOrder ? OrderRoutine_OrderDelivery.Upload : OrderRoutine_OrderDelivery.Immediate;
                    order.PaymentCurrency = m_commonData.ConfigData.Currency;
                    // Total price is 0 when no price has been calculated yet, that is, when
                    // CalculateOrderPrices found no price list.
                    order.PaymentTotalPrice = m_albumOrderData.PriceData != null ? m_albumOrderData.PriceData.TotalPrice : 0f;
                    order.PaymentDiscount = 0;
                    order.PaymentPaidAmount = 0;
                    // The assignment copies the pickup flag into the order and tests it at once.
                    // Only points with at least one copy are sent: points with 2, 0 and 1 copies
                    // send two entries.
                    if (order.Pickup = m_albumOrderData.Pickup)
                    {
                        for (int i = 0; i < m_albumOrderData.PickupPoints.Count; i++)
                        {
                            if (m_albumOrderData.PickupPoints[i].Copies > 0)
                            {
                               order.PickupData.Add(SelfPickupPointData.CreateOrderRoutine_PickupPointData(m_albumOrderData.PickupPoints[i]));
                            }
                        }
                    }
                    if (order.Shipment = m_albumOrderData.Shipment)
                    {
                        for (int i = 0; i < m_albumOrderData.ShippedCustomers.Count; i++)
                        {
                            if (m_albumOrderData.ShippedCustomers[i].Copies > 0)
                            {
                                order.ShipmentData.Add(AlbumShippedCustomer.CreateOrderRoutine_ShipmentData(m_albumOrderData.ShippedCustomers[i]));
                            }
                        }
                    }

                    // Each failed PayOrder asks the user. Retry calls PayOrder again, Yes tries
                    // phone payment, and any other answer leaves result false and stops the loop.
                    while (!(result = m_commonData.OrderSDK.OrderRoutine_PayOrder(order, m_endUserData)))
                    {
                        DialogResult ds = DialogResult.Cancel;
                        if ((ds = new AskUserDlg(ApplicationTexts.Global.Text(53607),
                                                 ApplicationTexts.Global.Text(53610),
                                                 ApplicationTexts.Global.Text(53609),
                                                 ApplicationTexts.Global.Text(53608)).ShowDialog ())
                            != DialogResult.Retry)
                        {
                            // If the phone payment itself fails, result stays false and the loop
                            // still ends, so the method returns false.
                            if (ds == DialogResult.Yes && (result = GeneralUtils.PerformPhonedPayment(m_commonData)))
                            {
                                phonePayment = true;
                                m_albumOrderData.PaymentType = PaymentTypes.Offline;
                                if (uploadOrder)
                                {
                                    // After a phone fallback, upload stays on only if the config
                                    // allows uploading with phone payment. A caller that had
                                    // upload off keeps it off.
                                    uploadOrder = m_commonData.LocalConfig.AllowUploadOnPhonePayment;
                                }
                            }
                            break;
                        }
                    }
                    // After a successful SDK payment, the values held in order after PayOrder are
                    // written back into the album order. Anything PayOrder set on order, such as
                    // payment status or paid amount, becomes the album's state.
                    if (!phonePayment)
                    {
                        if (result)
                        {
                            m_albumOrderData.PaymentType = PaymentTypes.OrderRoutineSDK;
                            m_albumOrderData.WasPaid = order.PaymentStatus;
                            m_albumOrderData.CoverColor = order.OrderCoverColor;
                            m_albumOrderData.CoverMaterial = order.OrderCoverMaterial;
                            m_albumOrderData.OrderData.RequestColorCorrect = order.OrderColorCorrection;
                            m_albumOrderData.Finishing = order.OrderFinishing;
                            m_albumOrderData.OrderData.Copies = order.OrderCopiesCount;
                            m_albumOrderData.OrderData.CDOutput = order.OrderAdditonalOutputCount;
                            m_albumOrderData.OrderData.TotalPrice = order.PaymentTotalPrice;
                            m_albumOrderData.PayedAmmount = order.PaymentPaidAmount;
                            // Recipients and pickup points are rebuilt from what was sent, and
                            // only entries with copies were sent. Entries with zero copies are
                            // therefore dropped from the album order after a successful SDK
                            // payment.
                            m_albumOrderData.ShippedCustomers.Clear();
                            if (m_albumOrderData.Shipment = order.Shipment)
                            {
                                for (int i = 0; i < order.ShipmentData.Count; i++)
                                {
                                    m_albumOrderData.ShippedCustomers.Add(AlbumShippedCustomer.CreateAlbumShippedCustomer(order.ShipmentData[i]));
                                }
                            }
                            m_albumOrderData.PickupPoints.Clear();
                            if (m_albumOrderData.Pickup = order.Pickup)
                            {
                                for (int i = 0; i < order.PickupData.Count; i++)
                                {
                                    m_albumOrderData.PickupPoints.Add(SelfPickupPointData.CreateAlbumShippedCustomer(order.PickupData[i]));
                                }
                            }
                        }
                    }
                }
            }
			else if (m_commonData.LocalConfig.FtpPay)
			{
				if (phonePayment)
				{
					if (result = GeneralUtils.PerformPhonedPayment (m_commonData))
					{
						m_albumOrderData.PaymentType = PaymentTypes.Offline;
					}
				}
				else
				{
					// With FTP payment and no phone payment, nothing is charged here and the
					// method reports success.
					result = true;
				}
			}
			else
			{
				if (phonePayment)
				{
					if (result = GeneralUtils.PerformPhonedPayment (m_commonData))
					{
						m_albumOrderData.PaymentType = PaymentTypes.Offline;
					}
				}
				else
				{
                    // Card payment repeats on Retry just like the SDK branch. message is filled
                    // only by PerformOnlinePayment, so the error box at the end can appear only
                    // from this branch.
                    while (!(result = GeneralUtils.PerformOnlinePayment(m_commonData, creditCardNumber, creditCardExpiryDate, ref message)))
					{
						DialogResult ds = DialogResult.Cancel;
						if ((ds = new AskUserDlg (ApplicationTexts.Global.Text (53607),
												 ApplicationTexts.Global.Text (53610),
												 ApplicationTexts.Global.Text (53609),
												 ApplicationTexts.Global.Text (53608)).ShowDialog ())
							!= DialogResult.Retry)
						{
							if (ds == DialogResult.Yes && (result = GeneralUtils.PerformPhonedPayment (m_commonData)))
							{
								phonePayment = true;
								m_albumOrderData.PaymentType = PaymentTypes.Offline;
								if (uploadOrder)
								{
									uploadOrder = m_commonData.LocalConfig.AllowUploadOnPhonePayment;
								}
							}
							break;
						}
					}
				}
				// Online is set only when the card path itself succeeded. A successful phone
				// fallback has already set Offline.
				if (result && !phonePayment)
				{
					m_albumOrderData.PaymentType = PaymentTypes.Online;
				}
			}
			// An empty message means the failure was already reported or was a user choice, so no
			// box is shown.
			if (!result && !string.IsNullOrEmpty (message))
			{
				CultureSupport.ShowMessageBox (message);
			}
			return result;
		}

		/// <summary>
		/// Wraps GeneralUtils.CreateZippedOrder, sets errorMessage on failure, and records the
		/// outcome as Zipped or ErrorAtUploading in UploadStatus.
		/// </summary>
		private bool CreateZippedOrder(string paymentFilePath, ref string orderPath, ref string errorMessage)
		{
			bool result = false;

            if (!(result = GeneralUtils.CreateZippedOrder(m_commonData, paymentFilePath, ref orderPath)))
			{
				errorMessage = ApplicationTexts.Global.Text (10005);
			}
			m_albumOrderData.UploadStatus =	result ? UploadStatusTypes.Zipped : UploadStatusTypes.ErrorAtUploading;
			return result;
		}

		/// <summary>
		/// Builds an internet order and hands it to the FTP uploader. If building fails, the method
		/// returns false without changing UploadStatus or errorMessage.
		/// </summary>
		private bool CreateAndUploadOrder(string paymentFilePath, ref string orderPath, ref string errorMessage)
		{
			bool result = false;
            if (result = GeneralUtils.CreateInternetOrder(m_commonData, paymentFilePath, ref orderPath))
			{
				// StartOrderUpload's result decides success. On success errorMessage may hold the
				// uploader's last message rather than an error.
				if (result = StartOrderUpload(orderPath, ref errorMessage))
				{
                    // The confirmation is shown without blocking. Any exception from creating or
                    // showing it is swallowed so that the order status below is still set.
                    try
                    {
                        MsgUserDlg info = new MsgUserDlg(string.Format(ApplicationTexts.Global.Text(55037), m_albumOrderData.OrderData.Number),
                                                         ApplicationTexts.Global.Text(11), true, 20);
                        info.Show(this);
                    }
                    catch { }
                    m_albumOrderData.OrderData.Status = OrderStatusTypes.OnSite;
				}
				// Reached only when the internet order was built: Uploaded on upload success,
				// ErrorAtUploading otherwise.
				m_albumOrderData.UploadStatus = result ? UploadStatusTypes.Uploaded : UploadStatusTypes.ErrorAtUploading;
			}
			return result;
		}

		/// <summary>
		/// Fails, leaving message unchanged, when the uploader executable is not at
		/// FTPUploadOrderUtil.UploaderApplicationFullPath.
		/// </summary>
		private bool StartOrderUpload(string orderPath, ref string message)
		{
			bool result = false;
			string uploadExe = FTPUploadOrderUtil.UploaderApplicationFullPath;
			if (result = File.Exists(uploadExe))
			{
				string ftpInputLocation = Path.Combine(Application.StartupPath, "FTP_Input");
                // The FTP_Input folder under the startup path is created when missing. The
                // short-circuit skips creation when it already exists.
                bool directoryExist = Directory.Exists(ftpInputLocation) || Directory.CreateDirectory(ftpInputLocation).Exists;
				result = directoryExist;
				if (directoryExist)
				{
					// message is set only when SubmitOrder succeeds, to the uploader's
					// LastMessage.
					if (result = FTPUploadOrderUtil.SubmitOrder(m_albumOrderData.OrderData.Number, orderPath, ftpInputLocation, uploadExe))
					{
						message = FTPUploadOrderUtil.LastMessage;
					}
				}
                else
                {
                    // This branch runs only when the FTP_Input folder could not be made ready.
                    message = ApplicationTexts.Global.Text(55037) + ":\n'" + uploadExe + "'";
                }
			}
			return result;
		}

		/// <summary>
		/// Saves the album order and report first, and only then builds or sends the order. The
		/// saved file therefore holds the UploadToFtp flag and payment state from before this
		/// method's own updates.
		/// </summary>
		private bool SubmitOrder(bool uploadOrder, string paymentFilePath, ref string orderPath, ref string errorMessage)
		{
			bool result = false;
			m_albumOrderData.UploadToFtp = uploadOrder;
			FileAlbumOrder fao = new FileAlbumOrder() { AlbumOrder = m_albumOrderData };
			fao.WriteAlbumOrder (m_commonData.LocalConfig.BaseFolder);
			// The report path is kept in the m_albumReportPath field.
			m_albumReportPath = GeneralUtils.CreateReport (m_commonData, m_albumOrderData);
            if (m_commonData.LocalConfig.SdkWorkflow)
            {
                // The SDK workflow always zips first. Sending happens only when uploading; without
                // upload, result stays true and partiallyFinished stays false, so the order is
                // marked Offline.
                if (result = GeneralUtils.CreateZippedOrder(m_commonData, paymentFilePath, ref orderPath))
                {
                    bool partiallyFinished = false;
                    // Send returns an int, and only 1 counts as success. partiallyFinished is its
                    // out flag and decides whether payment and confirmation follow.
                    result = uploadOrder ? m_commonData.SDKWrapper.Send(m_albumOrderData.OrderData.Number, orderPath, out partiallyFinished) == 1 : true;
                    if (result)
                    {
                        if (partiallyFinished)
                        {
                            // Pay and then Confirm must each return 1. Confirm is called only
                            // after Pay succeeds, and only when both pass is the order marked
                            // Online with WasPaid set to ZeroPriced.
                            if (result = m_commonData.SDKWrapper.Pay(m_albumOrderData.OrderData.Number, (float)m_albumOrderData.OrderData.TotalPrice) == 1)
                            {
                                if (result = m_commonData.SDKWrapper.Confirm(m_albumOrderData.OrderData.Number) == 1)
                                {
                                    m_albumOrderData.PaymentType = PaymentTypes.Online;
                                    m_albumOrderData.WasPaid = PaymentStatusTypes.ZeroPriced;
                                }
                            }
                        }
                        else
                        {
                            m_albumOrderData.PaymentType = PaymentTypes.Offline;
                        }
                    }
                    else
                    {
                        // A failed Send leaves result false and marks the order Offline.
                        m_albumOrderData.PaymentType = PaymentTypes.Offline;
                    }
                }
            }
			else if (m_commonData.LocalConfig.OrderSDK)
			{
				// Starts as Zipped so that a cancelled or skipped type query still has a defined
				// value.
				OrderRoutine_OrderType orderType = OrderRoutine_OrderType.Zipped;
				if (uploadOrder)
				{
					orderType = OrderRoutine_OrderType.Zipped;
					// When GetOrderType keeps failing, Retry asks again, Yes falls back to a local
					// zipped order by turning upload off and counting it as success, and any other
					// answer returns false.
					while (!(result = m_commonData.OrderSDK.OrderRoutine_GetOrderType(ref orderType)))
					{
						DialogResult ds = DialogResult.Cancel;
						if ((ds = new AskUserDlg(ApplicationTexts.Global.Text(54003),
												 ApplicationTexts.Global.Text(54006),
												 true,
												 ApplicationTexts.Global.Text(54005),
												 true,
												 ApplicationTexts.Global.Text(53608),
												 false).ShowDialog ()) != DialogResult.Retry)
						{
							if (ds == DialogResult.Yes)
							{
								uploadOrder = false;
                                result = true;
							}
							break;
						}
					}
				}
                else
                {
                    result = true;
                }
				if (result)
				{
					if (uploadOrder)
					{
						// Only Zipped and Internet are built here, with the matching GeneralUtils
						// call, and both report failure with the same text.
						switch (orderType)
						{
                        case OrderRoutine_OrderType.Zipped :
                            if (!(result = GeneralUtils.CreateZippedOrder(m_commonData, paymentFilePath, ref orderPath)))
							{
								errorMessage = ApplicationTexts.Global.Text (10005);
							}
							break;
						case OrderRoutine_OrderType.Internet :
                            if (!(result = GeneralUtils.CreateInternetOrder(m_commonData, paymentFilePath, ref orderPath)))
							{
								errorMessage = ApplicationTexts.Global.Text (10005);
							}
							break;
						}
						if (result)
						{
							// The upload repeats on Retry. Yes accepts the order as submitted even
							// though UploadOrder failed, and other answers return false.
							while (!(result = m_commonData.OrderSDK.OrderRoutine_UploadOrder(orderType, orderPath)))
							{
								DialogResult ds = DialogResult.Cancel;
								if ((ds = new AskUserDlg(ApplicationTexts.Global.Text (54004),
														 ApplicationTexts.Global.Text (54006),
														 true,
														 ApplicationTexts.Global.Text (54005),
														 true,
														 ApplicationTexts.Global.Text (53608),
														 false).ShowDialog (this)) != DialogResult.Retry)
								{
									if (ds == DialogResult.Yes)
									{
										result = true;
									}

									break;
								}
							}
						}
					}
					else if (!(result = CreateZippedOrder(paymentFilePath, ref orderPath, ref errorMessage)))
					{
						errorMessage = ApplicationTexts.Global.Text (10005);
					}
				}
			}
			else
			{
				// The built-in path either uploads through the FTP uploader or only zips. Both
				// helpers update UploadStatus.
				result = uploadOrder ? CreateAndUploadOrder (paymentFilePath, ref orderPath, ref errorMessage) : CreateZippedOrder (paymentFilePath, ref orderPath, ref errorMessage);
			}
            return result;
		}

        private void comboBox_DropDown(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                GeneralUtils.OnComboBoxDropDown (sender as ComboBox);
            }
        }

        private void radOrderSending_CheckedChanged(object sender, EventArgs e)
        {
            // Panel 5 is inserted right after panel 4 only when shipment, pickup points, phone
            // payment or the card to be entered give it something to show. The progress maximum
            // is kept at panel count + 1.
            m_uploadOrder = radInternetOrder.Checked;
            if (!m_hidePaymenParamCtrl)
            {
                // Self-pickup points count only when self-pickup itself is allowed. Card entry
                // counts only when none of SdkWorkflow, OrderSDK or FtpPay handles payment.
                if (m_commonData.LocalConfig.AllowOrderShipment || 
                    ((m_commonData.LocalConfig.AllowOrderSelfPickup ? m_commonData.LocalConfig.AllowOrderSelfPickupPoints : false) || AllowPhonePayment(m_uploadOrder)) ||
                    (m_commonData.LocalConfig.AllowCreditCardPayment && !(m_commonData.LocalConfig.SdkWorkflow || m_commonData.LocalConfig.OrderSDK || m_commonData.LocalConfig.FtpPay)))
                {
                    // The Contains checks keep repeated toggling from adding the panel twice or
                    // removing it when it is absent.
                    if (!wizardCtrl1.Panels.Contains(wizardCtrlPanel5))
                    {
                        wizardCtrl1.Panels.Insert(wizardCtrl1.Panels.IndexOf(wizardCtrlPanel4) + 1, wizardCtrlPanel5);
                        progressCtrl1.Maximum = wizardCtrl1.Panels.Count + 1;
                        progressCtrl1.Refresh();
                    }
                }
                else
                {
                    if (wizardCtrl1.Panels.Contains(wizardCtrlPanel5))
                    {
                        wizardCtrl1.Panels.Remove(wizardCtrlPanel5);
                        progressCtrl1.Maximum = wizardCtrl1.Panels.Count + 1;
                        progressCtrl1.Refresh();
                    }
                }
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // Without a template album type there is nothing to preview, so the click does
            // nothing.
            if (m_templateFileAlbumType != null)
            {
                AlbumViewDlg avd = new AlbumViewDlg(m_templateFileAlbumType, m_albumOrderData, m_commonData, m_commonData.MainForm.AlbumIO);
                avd.ShowDialog ();
            }
        }

        private void pbox_Paint(object sender, PaintEventArgs e)
        {
            if (sender is PictureBox)
            {
                PictureBox pb = sender as PictureBox;
                if (pb.Image != null)
                {
                    // The rectangle is shrunk by the pen width so that the right and bottom edges
                    // stay inside the box. For a 100×80 client area and a 2-pixel pen, it is drawn
                    // at 0,0 with size 98×78.
                    e.Graphics.DrawRectangle(m_borderPen, 0, 0, pb.ClientRectangle.Width - m_borderPen.Width, pb.ClientRectangle.Height - m_borderPen.Width);
                }
            }
        }

        private void lblPriceList_Click(object sender, EventArgs e)
        {
            OpenURL(m_commonData.LocalConfig.PricesURL);
        }

        private void chkOrderCd_CheckedChanged(object sender, EventArgs e)
        {
            // The assignment enables the count box exactly when the box is checked. Checking
            // restores the count saved in m_cdOutputCount into both the order and the text.
            if (txtCdCount.Enabled = chkOrderCd.Checked)
            {
                txtCdCount.Text = (m_albumOrderData.OrderData.CDOutput = m_cdOutputCount).ToString();
            }
            else
            {
                // Unchecking saves the current count so that rechecking brings it back, then sets
                // the order's CD output to 0.
                m_cdOutputCount = m_albumOrderData.OrderData.CDOutput;
                m_albumOrderData.OrderData.CDOutput = 0;
                txtCdCount.Text = string.Empty;
            }
            // Prices are recalculated on every toggle, because CD output is part of the order
            // price.
            CalculateOrderPrices();
            if (m_showPrices)
            {
                ShowAlbumPriceWithoutShipment();
            }
        }

        private void txtCdCount_TextChanged(object sender, EventArgs e)
        {
            OnTxtCdCountTextChanged();
        }

        /// <summary>
        /// Does nothing while no price list is loaded, so PriceData keeps its earlier value. When
        /// prices exist, it also copies the total into OrderData, which SubmitOrder passes to
        /// SDKWrapper.Pay.
        /// </summary>
        private void CalculateOrderPrices()
        {
            if (m_commonData != null && m_commonData.Prices != null)
            {
                //Order and Shipment prices
                m_albumOrderData.PriceData = OrderPriceData.CalculatePrice(m_commonData.LocalConfig,
                                                                       m_albumOrderData, 
                                                                       m_albumOrderData.ShippedCustomers, 
                                                                       m_albumPicNumber, 
                                                                       m_commonData.AlbumData.AlbumTypeData, 
                                                                       m_commonData.Prices);
                m_albumOrderData.OrderData.TotalPrice = m_albumOrderData.PriceData.TotalPrice;
            }
        }

        private void DisplayOrderPrices()
        {
            // Assumes PriceData was set by CalculateOrderPrices, which runs under the same check.
            if (m_commonData != null && m_commonData.Prices != null)
            {
                // Tax rows are added only while the list is empty, so repeated calls do not
                // duplicate them.
                if (m_albumOrderData.PriceData.Taxes.Count > 0 && lstvFinTaxes.Items.Count == 0)
                {
                    for (int i = 0; i < m_albumOrderData.PriceData.Taxes.Count; i++)
                    {
                        lstvFinTaxes.Items.Add(new ListViewItem(new string[] { m_albumOrderData.PriceData.Taxes[i].Tax, m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.Taxes[i].Price) }));
                    }
                }
                lblFinOrderPrice.Text                    = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.OrderPrice);
                lblFinOrderPriceIncludingTaxes.Text      = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.OrderPriceIncludingTaxes);
                lblFinShipmentPrice.Text                 = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.ShipmentPrice);
                lblFinTotalPrice.Text                    = m_commonData.GetPriceWithCurrency(m_albumOrderData.PriceData.TotalPrice);
            }
        }

        /// <summary>
        /// Returns the largest Bottom of the given controls, for example 72 for bottoms 40 and 72.
        /// With no controls it returns Int32.MinValue.
        /// </summary>
        private int GetBottom(params Control[] controls)
        {
            int bottom = Int32.MinValue;
            int i = 0;
            while (i < controls.Length)
            {
                bottom = Math.Max(bottom, controls[i++].Bottom);
            }
            return bottom;
        }

        /// <summary>
        /// Returns the smallest Top of the given controls. With no controls it returns
        /// Int32.MaxValue.
        /// </summary>
        private int GetTop(params Control[] controls)
        {
            int top = Int32.MaxValue;
            int i = 0;
            while(i < controls.Length)
            {
                top = Math.Min(top, controls[i++].Top);
            }
            return top;
        }

        protected void InitOrderingCtrls()
        {
            // The shipment/pickup chooser appears only when both are offered, meaning shipment is
            // allowed with at least one shipment price and self-pickup is allowed. Shipment is
            // then preselected.
            if ((tableLayoutPanel1.Visible = (m_commonData.LocalConfig.AllowOrderShipment ? (m_commonData.Prices.ShipmentPrices.Count > 0) : false) && m_commonData.LocalConfig.AllowOrderSelfPickup))
            {
                radOrderShipment.Checked = true;
            }
            if (m_commonData.LocalConfig.AllowOrderShipment ? (m_commonData.Prices.ShipmentPrices.Count > 0) : false)
            {
                cmbShipmentMethod.Items.Clear();
                if (m_commonData.Prices.ShipmentPrices != null)
                {
                    for (int i = 0; i < m_commonData.Prices.ShipmentPrices.Count; i++)
                    {
                        cmbShipmentMethod.Items.Add(((ShipmentPriceData)m_commonData.Prices.ShipmentPrices[i]).Method);
                    }
                    if (cmbShipmentMethod.Items.Count > 0)
                    {
                        cmbShipmentMethod.SelectedIndex = 0;
                    }
                }
                m_albumOrderData.ShippedCustomers.Clear();
                // -1 means no recipient slot has been selected yet, so RefreshShipmentCtrl and the
                // selection handler start with no previous slot.
                m_lastSelection = -1;
                cmbShipment.Items.Clear();
                // Makes one recipient slot per copy when multiple shipment is allowed and one
                // otherwise. With Copies = 3, it adds slots numbered 1 to 3, each with an empty
                // AlbumShippedCustomer.
                for (long i = (m_commonData.LocalConfig.AllowMultipleShipment ? m_albumOrderData.OrderData.Copies : 1), j = 0; j < i; j++)
                {
                    cmbShipment.Items.Add(ApplicationTexts.Global.Text(10546) + " " + (j + 1).ToString());
                    m_albumOrderData.ShippedCustomers.Add(new AlbumShippedCustomer());
                }
                if (cmbShipment.Items.Count > 0)
                {
                    ((ContactData)m_albumOrderData.ShippedCustomers[0]).Copy((ContactData)m_commonData.CustomerData);
                    cmbShipment.SelectedIndex = 0;
                    OnCmbShipmentSelectionChange();
                }
                if (!m_commonData.LocalConfig.AllowMultipleShipment)
                {
                    // With a single shipment there is one slot, so the slot and copy selectors are
                    // hidden.
                    lblShipAsteriskCopyes.Visible = lblShipCopyes.Visible = cmbShipCopyes.Visible = lblCopiesCount.Visible = cmbShipment.Visible = false;
                }
            }
            // This first sets visibility from the pickup file and the load result. The lines after
            // InitCreditCardCtrl set it again, so its final value depends on whether shipment is
            // chosen.
            if (tlpSelfPickupPoints.Visible = m_commonData.LocalConfig.AllowOrderSelfPickup && m_commonData.LocalConfig.AllowOrderSelfPickupPoints ? File.Exists(Path.Combine(Application.StartupPath, "PickupPoints.dat")) : false)
            {
                tlpSelfPickupPoints.Visible = InitPickupPointsUI(Path.Combine(Application.StartupPath, "PickupPoints.dat"));
            }
            InitCreditCardCtrl();
            m_albumOrderData.Shipment = m_commonData.LocalConfig.AllowOrderShipment ? (m_commonData.Prices.ShipmentPrices.Count > 0) : false;
            tlpShipment.Visible = m_albumOrderData.Shipment;
            // Pickup is used only when shipment is not available and self-pickup is allowed. The
            // two flags are never both set here.
            if (m_albumOrderData.Pickup = !m_albumOrderData.Shipment && m_commonData.LocalConfig.AllowOrderSelfPickup)
            {
                tlpSelfPickupPoints.Visible = m_commonData.LocalConfig.AllowOrderSelfPickupPoints ? File.Exists(Path.Combine(Application.StartupPath, "PickupPoints.dat")) : false;
            }
            else
            {
                tlpSelfPickupPoints.Visible = false;
            }
            CalculateOrderPrices();
            if (m_showPrices)
            {
                DisplayOrderPrices();
            }
        }

        private void ltvPickupPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The detail list holds one row per pickup column, so the selected row's cells are
            // copied into column 1 of the rows with the same index. Any other selection state
            // clears the detail values.
            if (ltvPickupPoints.SelectedItems.Count == 1 && ltvPickupPoints.SelectedItems[0].SubItems.Count == ltvSelectedPickupPoint.Items.Count)
            {
                ListViewItem lvi = ltvPickupPoints.SelectedItems[0];
                for (int i = 0; i < lvi.SubItems.Count; i++)
                {
                    if (ltvSelectedPickupPoint.Items[i].SubItems.Count > 1)
                    {
                        ltvSelectedPickupPoint.Items[i].SubItems[1].Text = lvi.SubItems[i].Text;
                    }
                }
                if (ltvSelectedPickupPoint.Columns.Count > 1)
                {
                    ltvSelectedPickupPoint.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
            else
            {
                foreach (ListViewItem item in ltvSelectedPickupPoint.Items)
                {
                    if (item.SubItems.Count > 1)
                    {
                        item.SubItems[1].Text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Fills two views from one table: a grid with a column per table column and a row per
        /// record, and a two-column detail list with a caption row per table column. The method
        /// always returns true.
        /// </summary>
        private bool InitPickupPointsListUI(ListView ltvPickupPoints, ListView ltvSelectedPickupPoint, DataTable dataTable)
        {
            bool result = true;
            ltvPickupPoints.Columns.Clear();
            ltvPickupPoints.Items.Clear();
            ltvPickupPoints.View = View.Details;
            ltvPickupPoints.FullRowSelect = true;
            ltvPickupPoints.MultiSelect = false;
            ltvPickupPoints.HideSelection = false;
            ltvSelectedPickupPoint.Items.Clear();
            ltvSelectedPickupPoint.Columns.Clear();
            ltvSelectedPickupPoint.View = View.Details;
            ltvSelectedPickupPoint.GridLines = true;
            ltvSelectedPickupPoint.HeaderStyle = ColumnHeaderStyle.None;
            ltvSelectedPickupPoint.Columns.Add(new ColumnHeader());
            ltvSelectedPickupPoint.Columns.Add(new ColumnHeader());
            ltvSelectedPickupPoint.Sorting = SortOrder.None;
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                ColumnHeader ch = new ColumnHeader();
                ch.Text = dataTable.Columns[i].Caption;
                ltvPickupPoints.Columns.Add(ch);
                ltvSelectedPickupPoint.Items.Add(dataTable.Columns[i].Caption).SubItems.Add(string.Empty);
            }
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // The first cell becomes the item text and the rest become subitems, so each row's
                // cell count equals the table's column count, which the selection handler checks
                // for.
                ListViewItem lvi = new ListViewItem(dataTable.Rows[i][0].ToString());
                for (int j = 1; j < dataTable.Columns.Count; j++)
                {
                    lvi.SubItems.Add(dataTable.Rows[i][j].ToString());
                }
                ltvPickupPoints.Items.Add(lvi);
            }
            foreach (ColumnHeader ch in ltvPickupPoints.Columns)
            {
                ch.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            // Only the caption column is sized to its content, and the value column is sized when
            // a point is selected.
            ltvSelectedPickupPoint.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            return result;
        }

        /// <summary>
        /// Returns false when the file name is empty, the file is missing, loading returns null, or
        /// the data set has no tables.
        /// </summary>
        private bool InitPickupPointsUI(string fileName)
        {
            ltvPickupPoints.Clear();
            ltvSelectedPickupPoint.Clear();
            bool result = false;
            if (result = !string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                int i;
                if (result = (m_dataSet = PickupPointsUtil.LoadPickupPoints(fileName)) != null)
                {
                    if (result = m_dataSet.Tables.Count > 0)
                    {
                        for (i = 0; i < m_dataSet.Tables.Count; i++)
                        {
                            // Each table in the file becomes a combo entry. The first one is
                            // shown, and the combo is visible only when there is more than one
                            // table to choose from.
                            cmbSelfPickupPointsTabes.Items.Add(new CmbSelfPickupPointsTabesItem(m_dataSet.Tables[i]));
                        }
                        cmbSelfPickupPointsTabes.SelectedIndex = 0;
                        OnCmbSelfPickupPointsTabesSelection();
                        cmbSelfPickupPointsTabes.Visible = m_dataSet.Tables.Count > 1;
                    }
                }
            }
            return result;
        }

        private void OnCmbSelfPickupPointsTabesSelection()
        {
            if (m_dataSet != null && cmbSelfPickupPointsTabes.SelectedItem is CmbSelfPickupPointsTabesItem)
            {
                // The list's Tag holds the table it was last built from. It is rebuilt only when a
                // different table instance is chosen, which also clears the current selection and
                // details.
                if (ltvPickupPoints.Tag == null ? true : !ReferenceEquals(ltvPickupPoints.Tag, (cmbSelfPickupPointsTabes.SelectedItem as CmbSelfPickupPointsTabesItem).DataTable))
                {
                    InitPickupPointsListUI(ltvPickupPoints, ltvSelectedPickupPoint, (cmbSelfPickupPointsTabes.SelectedItem as CmbSelfPickupPointsTabesItem).DataTable);
                    ltvPickupPoints.Tag = (cmbSelfPickupPointsTabes.SelectedItem as CmbSelfPickupPointsTabesItem).DataTable;
                }
            }
        }

		protected void RefreshShipmentCtrl()
		{
			long copies;
			// Shipment or pickup stays as the user chose it. While shipment is possible, slots and
			// recipients are grown or trimmed one for one with the copy count.
			if (m_commonData.LocalConfig.AllowOrderShipment && m_commonData.Prices.ShipmentPrices.Count > 0)
			{
				// Without multiple shipment the target is always one slot, whatever the copy
				// count.
				copies = m_commonData.LocalConfig.AllowMultipleShipment ? m_albumOrderData.OrderData.Copies : 1;
				if (copies > cmbShipment.Items.Count)
				{
					while (cmbShipment.Items.Count < copies)
					{
						// New slots are numbered by their position, and each gets an empty
						// recipient. Only the first slot was prefilled from the customer in
						// InitOrderingCtrls.
						cmbShipment.Items.Add(ApplicationTexts.Global.Text (10546) + " " + (cmbShipment.Items.Count + 1).ToString ());
						m_albumOrderData.ShippedCustomers.Add (new AlbumShippedCustomer ());
					}

					OnCmbShipmentSelectionChange ();
				}
				else if (copies < cmbShipment.Items.Count)
				{
					while (cmbShipment.Items.Count > copies)
					{
						// Slots and recipients are removed from the end together, so the two lists
						// keep the same length.
						cmbShipment.Items.RemoveAt (cmbShipment.Items.Count - 1);
						m_albumOrderData.ShippedCustomers.RemoveAt (m_albumOrderData.ShippedCustomers.Count - 1);
					}
					// If the remembered slot no longer exists, selection moves to the last slot.
					// Going from 4 copies to 2 with slot 4 (index 3) selected leaves index 1
					// selected.
					if (m_lastSelection >= cmbShipment.Items.Count)
					{
						cmbShipment.SelectedIndex = cmbShipment.Items.Count - 1;
					}
					OnCmbShipmentSelectionChange ();
				}
			}
		}
	}
}
