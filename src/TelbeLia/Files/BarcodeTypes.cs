namespace TelbeLia.Files
{
	/// <summary>
	/// The symbology a barcode text element is printed in.
	/// </summary>
	public enum BarcodeTypes
	{
		Code39,
		Code128,
		EAN13
	}
}
