using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The owners file of a setup (fck8503.dat next to the program): the labs a client may
	/// register with, as XML of a list of ContactData.
	/// </summary>
	public static class OwnersUtil
	{
		/// <summary>
		/// The owners in fileName; an empty list when it can't be read.
		/// </summary>
		public static List<ContactData> LoadOwners(string fileName)
		{
			try
			{
				using (FileStream stream = File.OpenRead(fileName))
				{
					return (List<ContactData>)new XmlSerializer(typeof(List<ContactData>)).Deserialize(stream);
				}
			}
			catch (Exception)
			{
				return new List<ContactData>();
			}
		}

		/// <summary>
		/// The owner whose number is number (case ignored), or null.
		/// </summary>
		public static ContactData GetContactData(List<ContactData> owners, string number)
		{
			foreach (ContactData owner in owners)
			{
				if (string.Equals(owner.Number, number, StringComparison.OrdinalIgnoreCase))
					return owner;
			}
			return null;
		}
	}
}
