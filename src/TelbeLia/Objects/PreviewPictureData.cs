namespace TelbeLia.Objects
{
	/// <summary>
	/// A preview picture of an album type, shown when the product is chosen.
	/// </summary>
	public class PreviewPictureData
	{
		/// <summary>
		/// What a preview picture shows.
		/// </summary>
		public enum PreviewPictureType
		{
			TypeFormat
		}

		protected string m_pictureFileName = string.Empty;
		protected PreviewPictureType m_type = PreviewPictureType.TypeFormat;

		/// <summary>Picture file, in the album type folder.</summary>
		public string PictureFileName
		{
			get { return m_pictureFileName; }
			set { m_pictureFileName = value; }
		}
		/// <summary>What the picture shows.</summary>
		public PreviewPictureType Type
		{
			get { return m_type; }
			set { m_type = value; }
		}
	}
}
