/*
 * Round-trips the program's file formats through temporary folders: template sets, album types,
 * album orders, price lists and contact details, and also a page's undo history. Xml serializes an
 * object with XmlSerializer, so one assertion compares all the public serializable state of two
 * objects. Each test writes with one instance, reads into a fresh one and compares the XML. Most
 * tests then check that reading a missing file returns false and that the data read earlier is
 * kept.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using Xunit;

namespace AlbumMaker.Tests
{
	public class ProgramFilesTests
	{
		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>Everything an object holds that its file can hold.</summary>
		private static string Xml(object data)
		{
			StringWriter writer = new StringWriter();
			new XmlSerializer(data.GetType()).Serialize(writer, data);
			return writer.ToString();
		}

		[Fact]
		public void TemplateSetIsReadBackWholeAndAFailedReadKeepsTheSet()
		{
			string folder = NewFolder();
			FileTemplateSet written = new FileTemplateSet();
			written.TemplateSet.Name = "Wedding";
			written.TemplateSet.SizeX = 30.5;
			written.TemplateSet.SizeY = 21;
			written.TemplateSet.BindingMethod = BindingMethodTypes.Staple;
			foreach (AlbumPageType pageType in new AlbumPageType[] { AlbumPageType.CoverPrinted, AlbumPageType.MiddlePage })
			{
				TemplateSetData.Page page = new TemplateSetData.Page();
				page.Name = pageType.ToString();
				page.PageType = pageType;
				page.SizeX = 30.5;
				page.LandscapeCount = 2;
				written.TemplateSet.Pages.Add(page);
			}
			// WriteTemplateSet makes a folder named after the set and writes Wedding.albmc inside
			// it.
			Assert.True(written.WriteTemplateSet(folder, "Wedding"));
			Assert.True(File.Exists(Path.Combine(folder, "Wedding", "Wedding.albmc")));

			FileTemplateSet read = new FileTemplateSet();
			Assert.True(read.ReadTemplateSet(folder, "Wedding"));
			Assert.Equal(Xml(written.TemplateSet), Xml(read.TemplateSet));
			Assert.Equal(AlbumPageType.MiddlePage, read.TemplateSet.Pages[1].PageType);

			Assert.False(read.ReadTemplateSet(folder, "Missing"));
			// The failed read leaves the set that was read earlier as it was.
			Assert.Equal("Wedding", read.TemplateSet.Name);
		}

		[Fact]
		public void AlbumTypeIsReadBackWhole()
		{
			string folder = NewFolder();
			// Written as the album type dialog names its folder, with a Windows separator.
			TemplateFileAlbumType written = new TemplateFileAlbumType(folder + "\\");
			AlbumTypeData albumType = written.AlbumTypeData;
			albumType.Name = "Square";
			albumType.TemplateSetName = "Wedding";
			albumType.Width = 30;
			albumType.RightToLeft = true;
			albumType.BindingMethod = BindingMethodTypes.Staple;
			albumType.EditableCoverType = EditableCoverTypes.WrapAround;
			albumType.PrintData.PageWidth = 61;
			AlbumCoverData cover = new AlbumCoverData();
			cover.Material = "Leather";
			albumType.AlbumCovers.Add(cover);
			Assert.True(written.WritePhysicalAlbum("Square"));
			Assert.True(File.Exists(Path.Combine(folder, "Square", "Square.albm")));

			// A reader given the folder without the trailing backslash still finds the file
			// written with it.
			TemplateFileAlbumType read = new TemplateFileAlbumType(folder);
			Assert.True(read.ReadPhysicalAlbum("Square"));
			Assert.Equal(Xml(albumType), Xml(read.AlbumTypeData));
			Assert.Equal("Leather", read.AlbumTypeData.AlbumCovers[0].Material);
			Assert.False(read.ReadPhysicalAlbum("Missing"));
		}

		[Fact]
		public void AlbumOrderIsReadBackWholeWithItsMiddlePagesCountedFromItsAlbumType()
		{
			string baseFolder = NewFolder();
			string albumTypesFolder = NewFolder();
			// The album type is written first, because ReadAlbumOrder looks it up in
			// albumTypesFolder to count the middle pages.
			TemplateFileAlbumType albumType = new TemplateFileAlbumType(albumTypesFolder);
			albumType.AlbumTypeData.Name = "Square";
			Assert.True(albumType.WritePhysicalAlbum("Square"));

			FileAlbumOrder written = new FileAlbumOrder();
			AlbumOrderData order = written.AlbumOrder;
			order.OrderData.Number = "A1B2C";
			order.OrderData.Copies = 3;
			order.PhysicalAlbumName = "Square";
			order.BGColor = System.Drawing.Color.FromArgb(10, 20, 30);
			for (int i = 0; i < 4; i++)
			{
				AlbumOrderData.AlbumPage page = new AlbumOrderData.AlbumPage();
				page.Name = "Page_" + i;
				page.PageType = AlbumPageType.MiddlePage;
				order.Pages.Add(page);
			}
			// -1 is the value stored in the file. When the album type is present on reading, the
			// count is worked out again, as CalcMiddlePagesNumber does.
			order.MiddlePageCount = -1;
			order.WasPaid = PaymentStatusTypes.Paid;
			order.UploadStatus = UploadStatusTypes.Uploaded;
			order.OrderData.TotalPrice = 12.5;
			Assert.True(written.WriteAlbumOrder(baseFolder));
			Assert.True(File.Exists(Path.Combine(baseFolder, "A1B2C", "A1B2C.aorder")));

			FileAlbumOrder read = new FileAlbumOrder();
			Assert.True(read.ReadAlbumOrder(baseFolder, "A1B2C", albumTypesFolder));
			Assert.Equal(AlbumOrderData.CalcMiddlePagesNumber(order, albumType.AlbumTypeData), read.AlbumOrder.MiddlePageCount);
			// The recomputed count is copied over so that the XML comparison checks everything
			// else.
			order.MiddlePageCount = read.AlbumOrder.MiddlePageCount;
			Assert.Equal(Xml(order), Xml(read.AlbumOrder));
			Assert.Equal(order.BGColor.ToArgb(), read.AlbumOrder.BGColor.ToArgb());
			// A duplicate (AlbumMakerIO.DuplicateCurrentAlbum) is read from the copied file and
			// starts as a new, unpaid order.
			AlbumOrderData.CleanNewAlbumFields(read.AlbumOrder);
			Assert.Equal(PaymentStatusTypes.NotPaid, read.AlbumOrder.WasPaid);
			Assert.Equal(UploadStatusTypes.NotStarted, read.AlbumOrder.UploadStatus);
			Assert.Equal(0, read.AlbumOrder.OrderData.TotalPrice);

			// Without its album type the count stays as the file has it.
			Assert.True(read.ReadAlbumOrder(baseFolder, "A1B2C", NewFolder()));
			Assert.Equal(-1, read.AlbumOrder.MiddlePageCount);
			Assert.False(read.ReadAlbumOrder(baseFolder, "Missing", albumTypesFolder));

			// Pictures go in a Pictures folder under the order's own folder, and thumbnails go in
			// Thumbs beneath that.
			Assert.Equal(Path.Combine(baseFolder, "A1B2C", "Pictures"), FileAlbumOrder.GetAlbumPicturesFolder(baseFolder, "A1B2C"));
			Assert.Equal(Path.Combine(baseFolder, "A1B2C", "Pictures", "Thumbs"), FileAlbumOrder.GetAlbumThumbsFolder(baseFolder, "A1B2C"));
		}

		[Fact]
		public void PricesAreReadBackWholeAndCustomersFoundInTheirGroup()
		{
			string fileName = Path.Combine(NewFolder(), "Prices.dat");
			PricesFile written = new PricesFile();
			AlbumPriceData albumPrice = new AlbumPriceData();
			albumPrice.Name = "Square";
			albumPrice.BasicPrice = 20;
			albumPrice.BasicPageCount = 10;
			written.AlbumPrices.Add(albumPrice);
			PricesFile.CustomerGroup group = new PricesFile.CustomerGroup();
			group.Name = "Studios";
			group.CustomerCodes.Add("ab12");
			AlbumPriceData groupPrice = new AlbumPriceData();
			groupPrice.Name = "Square";
			groupPrice.BasicPrice = 15;
			group.AlbumPrices.Add(groupPrice);
			written.Groups.Add(group);
			ShipmentPriceData shipment = new ShipmentPriceData();
			shipment.Method = "Post";
			shipment.Price = 5;
			written.ShipmentPrices.Add(shipment);
			NonPrintablePriceData cd = new NonPrintablePriceData();
			cd.ItemType = NonPrintablePriceData.NonPrintableTypes.CdOutput;
			cd.Price = 3;
			written.NonPrintablePrices.Add(cd);
			Assert.True(written.WritePrices(fileName));

			PricesFile read = new PricesFile();
			Assert.True(read.ReadPrices(fileName));
			Assert.Equal(Xml(written), Xml(read));
			Assert.Equal(15f, read.Groups[0].AlbumPrices[0].BasicPrice);

			// Customer codes are matched without regard to case, and an unknown code gives null.
			Assert.Equal("Studios", PricesFile.GetCustomerGroup("AB12", read.Groups).Name);
			Assert.Null(PricesFile.GetCustomerGroup("zz99", read.Groups));
			Assert.False(read.ReadPrices(fileName + ".missing"));
			// The failed read keeps the one group read earlier.
			Assert.Single(read.Groups);
		}

		[Fact]
		public void ContactDataIsReadBackWholeAndTheNumberOnlyWhenAsked()
		{
			string fileName = Path.Combine(NewFolder(), "User.ini");
			AlbumMakerEndCustomerData written = new AlbumMakerEndCustomerData();
			written.Number = "C-17";
			written.Titel = "Ms.";
			written.FirstName = "Ann";
			written.LastName = "Lee";
			written.Street = "High Street";
			written.City = "York";
			written.Email = "ann@example.com";
			written.BirthDate = new DateTime(1980, 5, 17);
			ContactDetailsFile.WriteContactData(fileName, written, true);

			AlbumMakerEndCustomerData read = new AlbumMakerEndCustomerData();
			Assert.True(ContactDetailsFile.ReadContactData(fileName, read, true));
			Assert.Equal(Xml(written), Xml(read));

			AlbumMakerEndCustomerData withoutNumber = new AlbumMakerEndCustomerData();
			// With false, Number stays empty while the other fields are still filled.
			Assert.True(ContactDetailsFile.ReadContactData(fileName, withoutNumber, false));
			Assert.Equal(string.Empty, withoutNumber.Number);
			Assert.Equal("Ann", withoutNumber.FirstName);

			Assert.False(ContactDetailsFile.ReadContactData(fileName + ".missing", read, true));
			// The failed read leaves read's fields as they were.
			Assert.Equal("Ann", read.FirstName);
		}

		[Fact]
		public void PageUndoAndRedoStepThroughTheRecordedTemplates()
		{
			TemplateFileSingle template = new TemplateFileSingle();
			template.SizeX = 10;
			template.Elements.Add(new PicInstance { FileName = "a.jpg" });
			// PageData wraps the template, and nothing is recorded until AddUndo is called.
			PageData page = new PageData(template);
			Assert.False(page.CanUndo());
			Assert.False(page.Undo());

			// Each AddUndo records the page as it is at that moment, here at size 10 and then at
			// size 20. Undo from size 30 goes back to 20 and then to 10.
			page.AddUndo();
			page.TemplateFileSingle.SizeX = 20;
			((PicInstance)page.TemplateFileSingle.Elements[0]).FileName = "b.jpg";
			page.AddUndo();
			page.TemplateFileSingle.SizeX = 30;

			Assert.True(page.Undo());
			Assert.Equal(20, page.TemplateFileSingle.SizeX);
			Assert.True(page.Undo());
			Assert.Equal(10, page.TemplateFileSingle.SizeX);
			// The recorded page has elements of its own: one changed after it comes back as it was.
			Assert.Equal("a.jpg", ((PicInstance)page.TemplateFileSingle.Elements[0]).FileName);
			Assert.False(page.CanUndo());
			Assert.True(page.CanRedo());

			Assert.True(page.Redo());
			Assert.Equal(20, page.TemplateFileSingle.SizeX);

			// A new change drops what could be redone.
			page.AddUndo();
			Assert.False(page.CanRedo());
			Assert.False(page.Redo());

			// ClearUndo empties the history, so there is nothing left to undo.
			page.ClearUndo();
			Assert.False(page.CanUndo());

			// A page without a template gets it back as none.
			PageData empty = new PageData(null);
			empty.AddUndo();
			empty.TemplateFileSingle = template;
			// Undo brings back the recorded null over the template set after it.
			Assert.True(empty.Undo());
			Assert.Null(empty.TemplateFileSingle);
		}
	}
}
