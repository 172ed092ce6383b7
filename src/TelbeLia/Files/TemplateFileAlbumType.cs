using System.IO;

using TelbeLia.Objects;

namespace TelbeLia.Files
{
	/// <summary>
	/// The album type (product) file: &lt;album types folder&gt;\&lt;album name&gt;\&lt;album name&gt;.albm,
	/// the album type data in XML.
	/// </summary>
	public class TemplateFileAlbumType
	{
		/// <summary>Extension of the album type file.</summary>
		public const string EXTENSION = ".albm";

		protected string m_folder;
		protected AlbumTypeData m_albumTypeData = new AlbumTypeData();

		/// <summary>An album type file in the given album types folder.</summary>
		public TemplateFileAlbumType(string folder)
		{
			m_folder = folder;
		}

		/// <summary>The album type data (empty until read or assigned).</summary>
		public AlbumTypeData AlbumTypeData
		{
			get
			{
				return m_albumTypeData;
			}
			set
			{
				m_albumTypeData = value;
			}
		}

		/// <summary>
		/// Reads the album type named name. On failure AlbumTypeData is left as it was and false is
		/// returned.
		/// </summary>
		public bool ReadPhysicalAlbum(string name)
		{
			AlbumTypeData albumTypeData = FileTemplateSet.ReadXml<AlbumTypeData>(GetFilePath(name));
			if (albumTypeData != null)
			{
				m_albumTypeData = albumTypeData;
			}
			return albumTypeData != null;
		}

		/// <summary>
		/// Writes AlbumTypeData as the album type named name, making its folder when it is missing.
		/// </summary>
		public bool WritePhysicalAlbum(string name)
		{
			return FileTemplateSet.WriteXml(GetFilePath(name), m_albumTypeData);
		}

		private string GetFilePath(string name)
		{
			return Path.Combine(Path.Combine(m_folder, name), name + EXTENSION);
		}
	}
}
