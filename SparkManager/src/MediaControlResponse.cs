/*
 * Holds a media-control response carrying a list of media types, comparable field by field and
 * convertible to and from XML. Equals requires the base response to match and then compares the
 * mediaType arrays value by value in order. SerializeProperties emits one mediaType element per
 * value, using the name from MediaType.GetNameFromType. DeserializeProperties collects every
 * mediaType element, converts each name back with MediaType.GetTypeFromName, and stores the
 * results in a new array.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for MediaControlResponse
	/// </summary>
	public class MediaControlResponse : BaseResponse
	{
		#region Properties
		/// <summary>
		/// Null and an empty array serialize alike but are unequal under Equals.
		/// </summary>
		public MediaType.TYPE[] mediaType = null;
		#endregion
#region Overloads
	public static bool operator ==(MediaControlResponse lhs, MediaControlResponse rhs)
	{
		// Casting to Object gives a plain reference test and avoids recursion.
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

	public static bool operator !=(MediaControlResponse lhs, MediaControlResponse rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as MediaControlResponse == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		MediaControlResponse rsp = (MediaControlResponse) obj;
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
				// This is an ordered, value-by-value comparison of enum members.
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
		// Only the base hash is used; the mediaType array does not affect it.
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
				// Every value is written, duplicates included, because enum elements cannot be
				// null.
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

			// Scanning stops at the first empty string GetElement returns; startFrom is carried by
			// ref between calls.
			x = GetElement(sXML, "mediaType", ref startFrom);
			while(x != "")
			{
				MediaType.TYPE mediaTypeObject = MediaType.TYPE.UNDEFINED;
				mediaTypeObject = MediaType.GetTypeFromName(x);
				arr.Add(mediaTypeObject);
				x = GetElement(sXML, "mediaType", ref startFrom);
			}
			// With no matches, mediaType keeps its prior value.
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
