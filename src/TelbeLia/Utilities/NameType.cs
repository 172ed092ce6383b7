namespace TelbeLia.Utilities
{
	/// <summary>
	/// Which name of a culture or region is shown.
	/// </summary>
	public enum NameType
	{
		/// <summary>The name in the language of the user interface.</summary>
		DisplayName,
		/// <summary>The English name.</summary>
		EnglishName,
		/// <summary>The name in its own language.</summary>
		NativeName
	}
}
