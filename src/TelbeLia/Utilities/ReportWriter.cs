using System;
using System.Data.Odbc;
using System.IO;
using System.Net;
using System.Text;

using TelbeLia.Files;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Writes the report of an album order, AlbumReport.html in its album folder: the lab, the
	/// order and its album, and as asked its customer, finishing, colour correction and price.
	/// The lab keeps a customer's report of a loaded order in its CustomerReport folder. The
	/// labels are the program's texts for the same data.
	/// </summary>
	public class ReportWriter
	{
		/// <summary>Name of the report file.</summary>
		public const string REPORT_FILE = "AlbumReport.html";
		/// <summary>Style sheet of the report, taken from the resources folder when it is there.</summary>
		public const string STYLE_FILE = "AlbumReport.css";

		protected string m_lastError = string.Empty;
		protected string m_albumReportPath = string.Empty;

		/// <summary>The order reported.</summary>
		public AlbumOrderData AlbumOrderData { get; set; }
		/// <summary>Its album type (read from AlbumTypesBaseFolder when not set).</summary>
		public AlbumTypeData AlbumTypeData { get; set; }
		/// <summary>The customer of the order.</summary>
		public ContactData CustomerData { get; set; }
		/// <summary>The lab.</summary>
		public PhotoLabData PhotoLabData { get; set; }
		/// <summary>Folder of the album orders (the report goes into the order's folder).</summary>
		public string AlbumOrdersBaseFolder { get; set; }
		/// <summary>Folder of the album types.</summary>
		public string AlbumTypesBaseFolder { get; set; }
		/// <summary>Folder of the program's resources (the report's style sheet).</summary>
		public string ResourcesFolder { get; set; }
		/// <summary>Lab database (null for a client).</summary>
		public OdbcConnection Connection { get; set; }
		/// <summary>Price list of the order's prices.</summary>
		public PricesFile PriceFile { get; set; }
		/// <summary>Currency of the prices.</summary>
		public string Currency { get; set; }
		/// <summary>Show the price (an order not priced yet has none to show).</summary>
		public bool DisplayPrices { get; set; }
		/// <summary>Show the customer.</summary>
		public bool DisplayCustomer { get; set; }
		/// <summary>Show the taxes, and the price with them.</summary>
		public bool DisplayTaxes { get; set; }
		/// <summary>Show the finishing.</summary>
		public bool DisplayFinishing { get; set; }
		/// <summary>Show the colour correction asked for.</summary>
		public bool DisplayColorCorrection { get; set; }
		/// <summary>Add the shipment to the price.</summary>
		public bool DisplayShipmentPrice { get; set; }

		/// <summary>Why the last report could not be written.</summary>
		public string LastError
		{
			get { return m_lastError; }
		}

		/// <summary>Path of the report written last.</summary>
		public string AlbumReportPath
		{
			get { return m_albumReportPath; }
		}

		/// <summary>
		/// Writes the report (over an earlier one). False, with LastError, when it can't.
		/// </summary>
		public bool CreatReport()
		{
			m_lastError = string.Empty;
			try
			{
				string albumFolder = Path.Combine(AlbumOrdersBaseFolder, AlbumOrderData.OrderData.Number);
				Directory.CreateDirectory(albumFolder);
				AlbumTypeData albumType = AlbumTypeData;
				if (albumType == null)
				{
					TemplateFileAlbumType file = new TemplateFileAlbumType(AlbumTypesBaseFolder);
					albumType = file.ReadPhysicalAlbum(AlbumOrderData.PhysicalAlbumName) ? file.AlbumTypeData : new AlbumTypeData();
				}
				StringBuilder html = new StringBuilder();
				html.AppendLine("<!DOCTYPE html>");
				html.AppendLine("<html><head><meta charset=\"utf-8\">");
				string style = string.IsNullOrEmpty(ResourcesFolder) ? string.Empty : Path.Combine(ResourcesFolder, STYLE_FILE);
				if (File.Exists(style))
				{
					html.AppendLine("<style>").AppendLine(File.ReadAllText(style)).AppendLine("</style>");
				}
				html.AppendFormat("<title>{0}</title></head>", Encode(AlbumOrderData.OrderData.Number)).AppendLine();
				html.AppendFormat("<body dir=\"{0}\">", ApplicationTexts.Global.RightToLeft ? "rtl" : "ltr").AppendLine();
				if (PhotoLabData != null)
				{
					html.AppendLine("<table class=\"lab\">");
					Row(html, 371, GetName(PhotoLabData));
					Row(html, 382, PhotoLabData.Phone);
					Row(html, 385, PhotoLabData.Email);
					html.AppendLine("</table>");
				}
				html.AppendLine("<table class=\"order\">");
				Row(html, 10506, AlbumOrderData.OrderData.Number);
				Row(html, 52152, AlbumOrderData.OrderData.CreatedTime.ToString("d"));
				Row(html, 10512, albumType.Name);
				Row(html, 10447, AlbumOrderData.Pages.Count.ToString());
				Row(html, 10539, AlbumOrderData.OrderData.Copies.ToString());
				if (DisplayFinishing)
				{
					Row(html, 10516, AlbumOrderData.Finishing);
				}
				if (DisplayColorCorrection)
				{
					Row(html, 10537, AlbumOrderData.OrderData.RequestColorCorrect.ToString());
				}
				if (DisplayPrices && AlbumOrderData.PriceData != null)
				{
					OrderPriceData prices = AlbumOrderData.PriceData;
					double price = DisplayTaxes ? prices.OrderPriceIncludingTaxes : prices.OrderPrice;
					if (DisplayTaxes)
					{
						foreach (OrderPriceData.TaxPrice tax in prices.Taxes)
						{
							html.AppendFormat("<tr><th>{0}</th><td>{1}</td></tr>", Encode(tax.Tax), Encode(CultureSupport.GetPriceWithCurrency(tax.Price, Currency))).AppendLine();
						}
					}
					if (DisplayShipmentPrice)
					{
						price += prices.ShipmentPrice;
					}
					Row(html, 396, CultureSupport.GetPriceWithCurrency(price, Currency));
				}
				html.AppendLine("</table>");
				if (DisplayCustomer && CustomerData != null)
				{
					html.AppendLine("<table class=\"customer\">");
					Row(html, 10508, GetName(CustomerData));
					Row(html, 10912, CustomerData.Number);
					Row(html, 10510, string.Join(" ", new string[] { CustomerData.Street, CustomerData.StreetNumber, CustomerData.ZipCode, CustomerData.City, CustomerData.State, CustomerData.Country }).Trim());
					Row(html, 10511, CustomerData.Phone);
					html.AppendLine("</table>");
				}
				html.AppendLine("</body></html>");
				string path = Path.Combine(albumFolder, REPORT_FILE);
				File.WriteAllText(path, html.ToString(), new UTF8Encoding(false));
				m_albumReportPath = path;
				return true;
			}
			catch (Exception ex)
			{
				m_lastError = ex.Message;
				return false;
			}
		}

		// A row of the program's text textId and value (left out when value is empty).
		private static void Row(StringBuilder html, int textId, string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				html.AppendFormat("<tr><th>{0}</th><td>{1}</td></tr>", Encode(ApplicationTexts.Global.Text(textId)), Encode(value)).AppendLine();
			}
		}

		private static string GetName(ContactData contact)
		{
			string name = (contact.FirstName + " " + contact.LastName).Trim();
			return string.IsNullOrEmpty(contact.Company) ? name : string.IsNullOrEmpty(name) ? contact.Company : contact.Company + ", " + name;
		}

		private static string Encode(string text)
		{
			return WebUtility.HtmlEncode(text ?? string.Empty);
		}
	}
}
