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
	}
}
