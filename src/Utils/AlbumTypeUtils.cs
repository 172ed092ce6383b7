using System;
using System.Collections;
using System.Globalization;
using System.IO;

using TelbeLia.Files;

namespace AlbumMaker.Utils
{
	/// <summary>
	/// Reads the album types (physical albums) and checks the template sets of the content
	/// folders: an album type is &lt;album folder&gt;\&lt;name&gt;\&lt;name&gt;.albm, a template set
	/// &lt;template set folder&gt;\&lt;name&gt;\&lt;name&gt;.albmc.
	/// </summary>
	public class AlbumTypeUtils
	{
		protected CommonData m_commonData;

		/// <summary>
		/// Works on the folders and lists of commonData.
		/// </summary>
		public AlbumTypeUtils(CommonData commonData)
		{
			m_commonData = commonData;
		}

		/// <summary>
		/// Reads the album types of the album folder into PhysAlbums (replacing them). False when
		/// the folder does not exist.
		/// </summary>
		public bool ReadPhysicalAlbumsData()
		{
			m_commonData.PhysAlbums.Clear();
			return ReadPhysicalAlbumsData(m_commonData.ConfigData.AlbumFolder, m_commonData.PhysAlbums, true);
		}

		/// <summary>
		/// Adds the album types of folder (TemplateFileAlbumType), by name, to physAlbums; a
		/// subfolder without a readable album type is passed over. A missing folder gives false
		/// when failIfNotExist is set, else nothing is added.
		/// </summary>
		public bool ReadPhysicalAlbumsData(string folder, ArrayList physAlbums, bool failIfNotExist)
		{
			folder = folder.Replace('\\', Path.DirectorySeparatorChar);
			if (!Directory.Exists(folder))
			{
				return !failIfNotExist;
			}
			string[] folders = Directory.GetDirectories(folder);
			Array.Sort(folders, StringComparer.Create(CultureInfo.InvariantCulture, true));
			foreach (string albumFolder in folders)
			{
				TemplateFileAlbumType albumType = new TemplateFileAlbumType(folder);
				if (albumType.ReadPhysicalAlbum(Path.GetFileName(albumFolder)))
				{
					physAlbums.Add(albumType);
				}
			}
			return true;
		}

		/// <summary>
		/// Reads the template sets of the template set folder and checks that each album type of
		/// PhysAlbums has its set. False when the folder can't be read or a set is missing:
		/// errData then names the album type and its set.
		/// </summary>
		public bool ReadTemplateSets(ref string errData)
		{
			ArrayList templateSets = new ArrayList();
			if (!new AlbumMakerIO(m_commonData).ReadTemplateSetsFromDisk(templateSets))
			{
				errData = m_commonData.ConfigData.TemplateSetFolder;
				return false;
			}
			ArrayList names = new ArrayList();
			foreach (FileTemplateSet templateSet in templateSets)
			{
				names.Add(templateSet.TemplateSet.Name.ToUpperInvariant());
			}
			foreach (TemplateFileAlbumType albumType in m_commonData.PhysAlbums)
			{
				string setName = albumType.AlbumTypeData.TemplateSetName;
				if (!string.IsNullOrEmpty(setName) && !names.Contains(setName.ToUpperInvariant()))
				{
					errData = albumType.AlbumTypeData.Name + ": " + setName;
					return false;
				}
			}
			return true;
		}
	}
}
