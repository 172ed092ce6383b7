using System.Drawing;
using TelbeLia.Objects;
using Xunit;

namespace AlbumMaker.Tests
{
	public class ObjectsModelTests
	{
		private static AlbumOrderData NewOrder(int pageCount)
		{
			AlbumOrderData order = new AlbumOrderData();
			for (int i = 0; i < pageCount; i++)
			{
				order.Pages.Add(new AlbumOrderData.AlbumPage { Name = "p" + i, PageType = AlbumPageType.MiddlePage });
			}
			return order;
		}

		[Fact]
		public void PagesAreCountedAndNamedFromTheAlbumType()
		{
			// Paper binding with a printed cover and inside cover: cover, first page, middle pages, last page.
			AlbumTypeData type = new AlbumTypeData { EditableCover = true, EditableInsideCover = true, BindingMethod = BindingMethodTypes.Paper };
			AlbumOrderData order = NewOrder(7);
			Assert.Equal(AlbumPageType.CoverPrinted, AlbumOrderData.GetAlbumPageType(order, type, 0));
			Assert.Equal(AlbumPageType.FirstPage, AlbumOrderData.GetAlbumPageType(order, type, 1));
			Assert.Equal(AlbumPageType.MiddlePage, AlbumOrderData.GetAlbumPageType(order, type, 2));
			Assert.Equal(AlbumPageType.LastPage, AlbumOrderData.GetAlbumPageType(order, type, 6));
			Assert.Equal(2, AlbumTypeData.GetFirstMiddlePage(type));
			Assert.Equal(4, AlbumOrderData.CalcMiddlePagesNumber(order, type));
			Assert.Equal("Cover", AlbumOrderData.GetAlbumPageName(order, type, 0));
			Assert.Equal("1", AlbumOrderData.GetAlbumPageName(order, type, 2));
			Assert.Equal("4", AlbumOrderData.GetAlbumPageName(order, type, 5));
			Assert.Equal("LastPage", AlbumOrderData.GetAlbumPageName(order, type, 6));

			// The instance count is kept in MiddlePageCount (saved with the order).
			Assert.Equal(4, order.CalcMiddlePagesNumber(type));
			Assert.Equal(4, order.MiddlePageCount);

			// Without printed covers every page is a middle page, numbered from 1.
			AlbumTypeData plain = new AlbumTypeData { BindingMethod = BindingMethodTypes.Paper };
			Assert.Equal(0, AlbumTypeData.GetFirstMiddlePage(plain));
			Assert.Equal(7, AlbumOrderData.CalcMiddlePagesNumber(order, plain));
			Assert.Equal("1", AlbumOrderData.GetAlbumPageName(order, plain, 0));

			// Page folders are <folder>_<n> for middle pages and the kind's folder for the others.
			Assert.Equal("Cover", AlbumOrderData.PageFolderName(AlbumPageType.CoverPrinted));
			Assert.Equal("Middle", AlbumOrderData.PageFolderName(AlbumPageType.MiddlePage));
			Assert.Equal("FirstPage", AlbumOrderData.PageFolderName(AlbumPageType.FirstPage));
		}

		[Fact]
		public void UnitsConvertBetweenCentimetersAndInches()
		{
			Assert.Equal(1.0, MeasureUnit.CmToInch(2.54), 10);
			Assert.Equal(25.4, MeasureUnit.InchToCm(10), 10);
			Assert.Equal(7.3, MeasureUnit.InchToCm(MeasureUnit.CmToInch(7.3)), 10);
		}

		[Fact]
		public void CopiesShareNothingWithTheOriginal()
		{
			AlbumOrderData order = NewOrder(3);
			order.OrderData.Number = "A1";
			order.BGColor = Color.Transparent;
			order.BGOpacityColor = Color.FromArgb(128, 10, 20, 30);
			order.ShippedCustomers.Add(new AlbumShippedCustomer { FirstName = "Ann", Copies = 2, ShipMethod = "Post" });
			order.WasPaid = PaymentStatusTypes.Paid;
			order.UploadStatus = UploadStatusTypes.Uploaded;
			order.OrderData.TotalPrice = 12.5;

			AlbumOrderData copy = new AlbumOrderData(order);
			copy.Pages[0].Name = "changed";
			copy.OrderData.Number = "B2";
			copy.ShippedCustomers[0].Copies = 5;
			Assert.Equal("p0", order.Pages[0].Name);
			Assert.Equal("A1", order.OrderData.Number);
			Assert.Equal(2, order.ShippedCustomers[0].Copies);
			Assert.Equal(Color.Transparent, copy.BGColor);
			Assert.Equal(order.BGOpacityColor.ToArgb(), copy.BGOpacityColor.ToArgb());
			Assert.Equal("Post", copy.ShippedCustomers[0].ShipMethod);

			// A duplicated album starts as a new, unpaid order.
			AlbumOrderData.CleanNewAlbumFields(copy);
			Assert.Equal(PaymentStatusTypes.NotPaid, copy.WasPaid);
			Assert.Equal(UploadStatusTypes.NotStarted, copy.UploadStatus);
			Assert.Equal(0, copy.OrderData.TotalPrice);
			Assert.Equal(PaymentStatusTypes.Paid, order.WasPaid);

			AlbumTypeData type = new AlbumTypeData { Name = "Book", Features = AlbumTypeFeatures.Locked };
			type.AlbumCovers.Add(new AlbumCoverData { Material = "Linen", Color = "Blue" });
			type.PrintData.PageWidth = 30;
			AlbumTypeData typeCopy = new AlbumTypeData();
			typeCopy.Copy(type);
			typeCopy.AlbumCovers[0].Color = "Red";
			typeCopy.PrintData.PageWidth = 20;
			Assert.Equal("Blue", type.AlbumCovers[0].Color);
			Assert.Equal(30, type.PrintData.PageWidth);
			Assert.Equal(AlbumTypeFeatures.Locked, typeCopy.Features);

			TemplateSetData set = new TemplateSetData { Name = "Set" };
			set.Pages.Add(new TemplateSetData.Page { Name = "Middle_1", PageType = AlbumPageType.MiddlePage });
			TemplateSetData setCopy = new TemplateSetData(set);
			setCopy.Pages[0].Name = "Middle_2";
			Assert.Equal("Middle_1", set.Pages[0].Name);
		}
	}
}
