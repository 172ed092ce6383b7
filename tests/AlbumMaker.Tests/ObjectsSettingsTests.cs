/*
 * Exercises pricing and the settings objects without a database. BookPrices builds a price list in
 * memory. It has a general Book entry priced by page blocks, with one cover and one finishing
 * price. It also has a customer group with a cheaper Book price of its own, two extra-service
 * prices and one shipment method. The price tests give that list to OrderPriceData together with
 * ini settings written through Win32Api.WritePrivateProfileString. The settings tests write an ini
 * the same way, read it with LocalCommonData.Init and write changes back.
 */
using System.Collections.Generic;
using System.IO;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	public class ObjectsSettingsTests
	{
		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static PricesFile BookPrices()
		{
			PricesFile prices = new PricesFile();
			// Book costs 20 for its first 20 pages and 3 for each further started block of 4
			// pages.
			AlbumPriceData book = new AlbumPriceData { Name = "Book", BasicPrice = 20, BasicPageCount = 20, AddPrice = 3, AddPageCount = 4 };
			book.CoverPrices.Add(new AlbumPriceData.CoverPrice { Material = "Leather", Color = "Black", Price = 5 });
			book.FinishingPrices.Add(new AlbumPriceData.FinishingPrice { Name = "Gloss", Price = 2 });
			prices.AlbumPrices.Add(book);
			PricesFile.CustomerGroup vip = new PricesFile.CustomerGroup();
			vip.CustomerCodes.Add("C7");
			vip.AlbumPrices.Add(new AlbumPriceData { Name = "Book", BasicPrice = 10, BasicPageCount = 20 });
			prices.Groups.Add(vip);
			prices.NonPrintablePrices.Add(new NonPrintablePriceData { ItemType = NonPrintablePriceData.NonPrintableTypes.ColorCorrection, Price = 0.5f });
			prices.NonPrintablePrices.Add(new NonPrintablePriceData { ItemType = NonPrintablePriceData.NonPrintableTypes.CdOutput, Price = 4 });
			prices.ShipmentPrices.Add(new ShipmentPriceData { Method = "Post", Price = 7 });
			return prices;
		}

		[Fact]
		public void OrderPriceAddsPageBlocksCoverFinishingCopiesExtrasTaxAndShipment()
		{
			string ini = Path.Combine(NewFolder(), "AlbumMaker.ini");
			Win32Api.WritePrivateProfileString("ORDER", "CALCULATE_TAXES", "1", ini);
			Win32Api.WritePrivateProfileString("ORDER", "TAX_RATE", "10", ini);
			LocalCommonData localConfig = new LocalCommonData();
			// Init returns true now that the ini file exists.
			Assert.True(localConfig.Init(ini));

			// A printed cover and 26 middle pages: 20 in the basic price, 6 more = 2 started blocks of 4.
			AlbumTypeData albumType = new AlbumTypeData { EditableCover = true };
			// The material and colour here are lower case but still match the Leather and Black
			// cover price.
			AlbumOrderData order = new AlbumOrderData { PhysicalAlbumName = "Book", CoverMaterial = "leather", CoverColor = "black", Finishing = "Gloss", Shipment = true };
			// There are 27 pages: the printed cover is one of them, leaving 26 middle pages.
			for (int i = 0; i < 27; i++)
			{
				order.Pages.Add(new AlbumOrderData.AlbumPage());
			}
			order.OrderData.Copies = 2;
			order.OrderData.CDOutput = 1;
			order.OrderData.RequestColorCorrect = ColorCorrectTypes.OPerform;
			List<AlbumShippedCustomer> shipped = new List<AlbumShippedCustomer>
			{
				new AlbumShippedCustomer { ShipMethod = "Post" },
				new AlbumShippedCustomer { ShipMethod = "post" },
				new AlbumShippedCustomer { ShipMethod = "Unknown" }
			};

			OrderPriceData price = OrderPriceData.CalculatePrice(localConfig, order, shipped, 10, albumType, BookPrices());
			// Block price is 20 + 2 x 3 = 26; adding cover 5 and finishing 2 makes the album 33.
			Assert.Equal(26f, price.AlbumBlockPrice);
			Assert.Equal(33f, price.AlbumPrice);
			// Colour correction is 0.5 times the 10 passed to CalculatePrice, which gives 5.
			Assert.Equal(5f, price.ColorCorrectionPrice);
			Assert.Equal(4f, price.CdPrice);
			// Order price is 33 x 2 copies + 5 + 4 = 75, and tax at 10 % adds 7.5, giving 82.5.
			Assert.Equal(75f, price.OrderPrice);
			Assert.Equal(7.5f, Assert.Single(price.Taxes).Price);
			Assert.Equal(82.5f, price.OrderPriceIncludingTaxes);
			// Both Post entries match the price of 7 in any case, giving 14; the unknown method
			// adds nothing. The total is 82.5 + 14 = 96.5.
			Assert.Equal(14f, price.ShipmentPrice);
			Assert.Equal(96.5f, price.TotalPrice);

			// Picked up, one copy, no color correction, no CD and no tax: the album price alone.
			order.Shipment = false;
			order.OrderData.RequestColorCorrect = ColorCorrectTypes.None;
			order.OrderData.CDOutput = 0;
			order.OrderData.Copies = 1;
			// A fresh LocalCommonData has taxes off, so no tax line appears.
			price = OrderPriceData.CalculatePrice(new LocalCommonData(), order, shipped, 10, albumType, BookPrices());
			Assert.Empty(price.Taxes);
			Assert.Equal(33f, price.TotalPrice);
		}

		[Fact]
		public void AlbumPriceEntryIsTheGroupsThenTheGeneralOneAndNullForAnUnpricedAlbum()
		{
			PricesFile prices = BookPrices();
			// The group's entry wins for its code C7. Any other code, or an empty one, falls back
			// to the general entry, which is matched by name in any case.
			Assert.Equal(10f, OrderPriceData.GetAlbumPriceData(prices, "Book", "C7").BasicPrice);
			Assert.Equal(20f, OrderPriceData.GetAlbumPriceData(prices, "book", "C8").BasicPrice);
			Assert.Equal(20f, OrderPriceData.GetAlbumPriceData(prices, "Book", string.Empty).BasicPrice);
			Assert.Null(OrderPriceData.GetAlbumPriceData(prices, "Calendar", "C7"));
			// A null album entry gives a cover price of 0, and an unknown finishing name gives 0.
			Assert.Equal(0f, OrderPriceData.GetCoverPrice(null, string.Empty, string.Empty));
			Assert.Equal(0f, OrderPriceData.GetFinishingPrice(prices.AlbumPrices[0], "Matte"));
		}

		[Fact]
		public void LocalSettingsAreReadFromTheIniAndTheChangedOnesWrittenBack()
		{
			string folder = NewFolder();
			string ini = Path.Combine(folder, "AlbumMaker.ini");
			LocalCommonData data = new LocalCommonData();
			// Init returns false while the ini does not exist, and WriteToFile on a fresh object
			// returns false.
			Assert.False(data.Init(ini));
			Assert.False(new LocalCommonData().WriteToFile());

			string page = Path.Combine(folder, "create.htm");
			File.WriteAllText(page, "<html/>");
			Win32Api.WritePrivateProfileString("GENERAL", "BASE_FOLDER", "MyAlbums", ini);
			Win32Api.WritePrivateProfileString("ORDER", "HIDE_PRICE", "1", ini);
			Win32Api.WritePrivateProfileString("ORDER", "TAX_RATE", "17.5", ini);
			Win32Api.WritePrivateProfileString("URLS", "PRICES_URL", "http://127.0.0.1/prices", ini);
			Win32Api.WritePrivateProfileString("CUSTOMER", "TITLES", "Mr.;Mrs.", ini);
			// An explanation page is returned only if its file exists: the create page exists and
			// the order page does not.
			Win32Api.WritePrivateProfileString("EXPLANATION", "CREATE_FILE", page, ini);
			Win32Api.WritePrivateProfileString("EXPLANATION", "ORDER_FILE", Path.Combine(folder, "missing.htm"), ini);

			Assert.True(data.Init(ini));
			Assert.Equal("MyAlbums", data.BaseFolder);
			Assert.True(data.HidePrice);
			Assert.Equal(17.5f, data.TaxRate);
			Assert.Equal("http://127.0.0.1/prices", data.PricesURL);
			// TITLES is split at semicolons.
			Assert.Equal(new[] { "Mr.", "Mrs." }, data.Titles);
			// Lang and UserDetails are not in the ini and take the defaults English and true.
			Assert.Equal("English", data.Lang);
			Assert.True(data.UserDetails);
			string fileName = string.Empty;
			Assert.True(data.GetCreateExplanationFileName(ref fileName));
			Assert.Equal(page, fileName);
			Assert.False(data.GetOrderExplanationFileName(ref fileName));

			data.Lang = "German";
			data.InstallInitialized = true;
			data.LastConfigName = "Config.zip";
			data.LastPricesName = "Prices_2.dat";
			data.DownloadedConfigName = "Content.zip";
			Assert.True(data.WriteToFile());
			LocalCommonData back = new LocalCommonData();
			Assert.True(back.Init(ini));
			Assert.Equal("German", back.Lang);
			Assert.True(back.InstallInitialized);
			Assert.Equal("Config.zip", back.LastConfigName);
			Assert.Equal("Prices_2.dat", back.LastPricesName);
			Assert.Equal("Content.zip", back.DownloadedConfigName);
			// BASE_FOLDER was not changed here and is still present after the write.
			Assert.Equal("MyAlbums", back.BaseFolder);
		}

		[Fact]
		public void RelativeConfigFoldersAreMadeAbsoluteUnderTheProgramFolder()
		{
			string programFolder = NewFolder();
			string rooted = Path.Combine(programFolder, "Elsewhere");
			// The defaults include relative folders such as Backgrounds, which also become
			// absolute.
			CommonConfigData config = CommonConfigData.GetDefCommonConfig();
			config.TemplateSetFolder = "Data\\Sets";
			config.FrameFolder = rooted;
			// Relative folders are joined to the program folder and rooted ones are left alone.
			// CommonFolder becomes the program folder itself.
			config.RelativeToAbsoluteFolders(programFolder);
			Assert.Equal(Path.Combine(programFolder, "Data", "Sets"), config.TemplateSetFolder);
			Assert.Equal(Path.Combine(programFolder, "Backgrounds"), config.BackgroundFolder);
			Assert.Equal(rooted, config.FrameFolder);
			Assert.Equal(programFolder, config.CommonFolder);
		}
	}
}
