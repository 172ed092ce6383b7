namespace TelbeLia.Utilities
{
	/// <summary>
	/// How a cover's background is divided into parts.
	/// </summary>
	public enum MultiPratBgLayout
	{
		/// <summary>One background over the whole page.</summary>
		None,
		/// <summary>Three parts: a fold at each side and the middle.</summary>
		SingleFold,
		/// <summary>Three parts: fold and cover board at each side, and the middle.</summary>
		DoubleFold,
		/// <summary>Five parts: fold, cover board, middle, cover board, fold.</summary>
		BannerHardCover,
		/// <summary>A cover stripe across the top and the background below it.</summary>
		TopCoverStripeAndBackGround
	}
}
