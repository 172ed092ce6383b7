namespace TelbeLia.Objects
{
	/// <summary>
	/// A physical cover an album type offers: its material, colour and picture.
	/// </summary>
	public class AlbumCoverData
	{
		protected string m_material = string.Empty;
		protected string m_color = string.Empty;
		protected string m_pictureFileName = string.Empty;

		/// <summary>Cover material.</summary>
		public string Material
		{
			get { return m_material; }
			set { m_material = value; }
		}
		/// <summary>Cover colour.</summary>
		public string Color
		{
			get { return m_color; }
			set { m_color = value; }
		}
		/// <summary>Picture of the cover, a file in the album type folder.</summary>
		public string PictureFileName
		{
			get { return m_pictureFileName; }
			set { m_pictureFileName = value; }
		}
	}
}
