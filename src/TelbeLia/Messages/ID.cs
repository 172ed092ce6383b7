namespace TelbeLia.Messages
{
	/// <summary>
	/// Text ids of the messages that the code names rather than numbers. They are looked up through
	/// ApplicationTexts like the numeric ids, in a range of their own above those.
	/// </summary>
	public static class ID
	{
		public const int AlbumHasNoImages = 90001;
		public const int AreYouSure = 90002;
		public const int ChangeMultiPageLayout = 90003;
		public const int ChangeMultiPageLayoutTitle = 90004;
		public const int DeletingImagesWarning = 90005;
		public const int ErrPageSample = 90006;
		public const int ErrPageSampleTitle = 90007;
		public const int PreparingPagePreview = 90008;
		public const int RotatingImagesWarning = 90009;
		public const int SaveChanges = 90010;
	}
}
