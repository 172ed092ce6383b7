using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// Features of an album type, combined as flags in AlbumTypeData.Features.
	/// </summary>
	[Flags]
	public enum AlbumTypeFeatures
	{
		None = 0,
		AllowAddingPages = 1,
		AllowRemovingCover = 2,
		Locked = 4,
		NoAutoFill = 8,
		Sample = 16
	}
}
