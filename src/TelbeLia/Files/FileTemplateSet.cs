using System;
using System.IO;
using System.Xml.Serialization;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// The template set file: &lt;folder&gt;\&lt;set name&gt;\&lt;set name&gt;.albmc, the set data and its pages
	/// in XML.
	/// </summary>
	public class FileTemplateSet
	{
		/// <summary>Extension of the template set file.</summary>
		public const string EXTENSION = ".albmc";

		protected TemplateSetData m_templateSet = new TemplateSetData();

		/// <summary>The set data (an empty set until one is read or assigned).</summary>
		public TemplateSetData TemplateSet
		{
			get
			{
				return m_templateSet;
			}
			set
			{
				m_templateSet = value;
			}
		}

		/// <summary>
		/// Reads the set named name from the template sets folder. On failure TemplateSet is left
		/// as it was and false is returned.
		/// </summary>
		public bool ReadTemplateSet(string folder, string name)
		{
			TemplateSetData templateSet = ReadXml<TemplateSetData>(GetFilePath(folder, name), typeof(TemplateSetData.Page));
			if (templateSet != null)
			{
				m_templateSet = templateSet;
			}
			return templateSet != null;
		}

		/// <summary>
		/// Writes TemplateSet as the set named name in the template sets folder, making the set's
		/// folder when it is missing.
		/// </summary>
		public bool WriteTemplateSet(string folder, string name)
		{
			return WriteXml(GetFilePath(folder, name), m_templateSet, typeof(TemplateSetData.Page));
		}

		private static string GetFilePath(string folder, string name)
		{
			return Path.Combine(Path.Combine(folder, name), name + EXTENSION);
		}

		/// <summary>
		/// Reads an object of type T written by WriteXml; null when the file is missing or does not
		/// hold one. extraTypes are the item types of untyped lists inside T.
		/// </summary>
		internal static T ReadXml<T>(string path, params Type[] extraTypes) where T : class
		{
			T data = null;
			path = Win32Api.ToLocalPath(path);
			try
			{
				if (File.Exists(path))
				{
					using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
					{
						data = new XmlSerializer(typeof(T), extraTypes).Deserialize(stream) as T;
					}
				}
			}
			catch (Exception)
			{
				data = null;
			}
			return data;
		}

		/// <summary>
		/// Writes data as XML to path, making its folder when it is missing. False on any error.
		/// </summary>
		internal static bool WriteXml(string path, object data, params Type[] extraTypes)
		{
			bool ok = false;
			path = Win32Api.ToLocalPath(path);
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
				{
					new XmlSerializer(data.GetType(), extraTypes).Serialize(stream, data);
				}
				ok = true;
			}
			catch (Exception)
			{
				ok = false;
			}
			return ok;
		}
	}
}
