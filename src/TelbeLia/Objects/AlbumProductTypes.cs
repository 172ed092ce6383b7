/*
 * Lists the kinds of product an album type can make, as an enum with implicit values counting up
 * from zero.
 */
namespace TelbeLia.Objects
{
	/// <summary>
	/// The kind of product an album type makes.
	/// </summary>
	public enum AlbumProductTypes
	{
		/// <summary>
		/// Album is 0 and each later member is one higher, so inserting or reordering members
		/// renumbers those after it.
		/// </summary>
		Album,
		AccordionWithBack,
		AlbumSpread,
		Book,
		BoxedSpreadAlbum,
		Calendar,
		CalendarClassic,
		DoulbeCover,
		eGreeting_Book,
		FolioAlbum,
		FrescoAlbumType,
		GlossyPhoto,
		Hardcover,
		LeatherCoverFullSizeGlue,
		LeatherCoverFullSizeStitch,
		MiniBook,
		PhotoAlbum,
		PhotoBook,
		PhotoPaper,
		PlainWhite,
		PortfolioAlbum,
		Poster,
		ProSaddleStitch,
		Regular_Photo_Book,
		SaddleStitchAlbum,
		Scrapbook,
		Softcover,
		TrueBook,
		TrueBook51X1,
		VerticalSaddleStitchAlbum,
		WallCalendar,
		WireBinder,
		XmasCard
	}
}
