/*
 * Holds an update-media-session response carrying a list of media types, comparable field by field
 * and convertible to and from XML. Equals requires the base response to match and then compares
 * the mediaType arrays value by value in order. SerializeProperties writes each value as a
 * mediaType element named through MediaType.GetNameFromType. DeserializeProperties gathers every
 * mediaType element and maps each name back with MediaType.GetTypeFromName into a new array.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for UpdateMediaSessionResponse
	/// </summary>
	public class UpdateMediaSessionResponse : BaseResponse
	{
		#region Properties
		/// <summary>
		/// Null and an empty array serialize identically but are unequal under Equals.
		/// </summary>
		public MediaType.TYPE[] mediaType = null;
		#endregion
#region Overloads
	public static bool operator ==(UpdateMediaSessionResponse lhs, UpdateMediaSessionResponse rhs)
	{
		// Casting to Object makes these plain reference checks and avoids recursion.
		if ((Object)lhs == null && (Object)rhs == null)
		{
			return true;
		}
		if ((Object)lhs == null || (Object)rhs == null)
		{
			return false;
		}
		return lhs.Equals(rhs);
	}

	public static bool operator !=(UpdateMediaSessionResponse lhs, UpdateMediaSessionResponse rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as UpdateMediaSessionResponse == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		UpdateMediaSessionResponse rsp = (UpdateMediaSessionResponse) obj;
		if ((mediaType == null && rsp.mediaType != null)
			|| (mediaType != null && rsp.mediaType == null))
		{
			return false;
		}
		if (mediaType != null && rsp.mediaType != null)
		{
			if (mediaType.Length != rsp.mediaType.Length)
			{
				return false;
			}
			for (int i = 0; i < mediaType.Length; i++)
			{
				// Enum members compare by value, position by position.
				if (mediaType[i] != rsp.mediaType[i])
				{
					return false;
				}
			}
		}
		return true;
	}

	public override int GetHashCode()
	{
		// Only the base hash is returned; mediaType is not included.
		return base.GetHashCode();
	}

#endregion
#region Methods

	/// <summary>
	/// Serialize the properties to xml
	/// </summary>
	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{

			if (mediaType != null)
			{
				// Every value is written, duplicates included, since enum entries cannot be null.
				foreach (MediaType.TYPE x in mediaType)
				{
					xmlWriter.WriteElementString("mediaType",MediaType.GetNameFromType(x));
				}
			}
	}

	/// <summary>
	/// Deserialize the properties xml
	/// </summary>
	public override void DeserializeProperties(string sXML)
	{

			int startFrom = 0;
			string x = "";
			ArrayList arr = new ArrayList();
			arr.Clear();

			// startFrom is passed by ref through the whole scan, which ends at the first empty
			// string from GetElement.
			x = GetElement(sXML, "mediaType", ref startFrom);
			while(x != "")
			{
				// UNDEFINED is overwritten immediately by the name lookup.
				MediaType.TYPE mediaTypeObject = MediaType.TYPE.UNDEFINED;
				mediaTypeObject = MediaType.GetTypeFromName(x);
				arr.Add(mediaTypeObject);
				x = GetElement(sXML, "mediaType", ref startFrom);
			}
			// When no mediaType elements exist, the field is left as it was.
			if (arr.Count > 0)
			{
				mediaType = new MediaType.TYPE[arr.Count];
				for (int i =0; i<arr.Count; i++)
				{
					mediaType[i] = (MediaType.TYPE)arr[i];
				}
			}
	}
	#endregion
	}
}
