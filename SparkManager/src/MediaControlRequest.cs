/*
 * Holds a media-control request carrying a list of media types, comparable field by field and
 * convertible to and from XML. Equals requires the base request to match and then compares the
 * mediaType arrays value by value in order. SerializeProperties writes each value as a mediaType
 * element whose text comes from MediaType.GetNameFromType. DeserializeProperties scans every
 * mediaType element, maps each name back with MediaType.GetTypeFromName, and rebuilds the array.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for MediaControlRequest
	/// </summary>
	public class MediaControlRequest : BaseRequest
	{
		#region Properties
		/// <summary>
		/// Null and an empty array produce the same XML but compare unequal in Equals.
		/// </summary>
		public MediaType.TYPE[] mediaType = null;
		#endregion
#region Overloads
	public static bool operator ==(MediaControlRequest lhs, MediaControlRequest rhs)
	{
		// The Object casts keep the null tests from calling this operator again.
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

	public static bool operator !=(MediaControlRequest lhs, MediaControlRequest rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as MediaControlRequest == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		MediaControlRequest rq = (MediaControlRequest) obj;
		if ((mediaType == null && rq.mediaType != null)
			|| (mediaType != null && rq.mediaType == null))
		{
			return false;
		}
		if (mediaType != null && rq.mediaType != null)
		{
			if (mediaType.Length != rq.mediaType.Length)
			{
				return false;
			}
			for (int i = 0; i < mediaType.Length; i++)
			{
				// Enum values compare by value, and position matters: {A,B} is not equal to {B,A}.
				if (mediaType[i] != rq.mediaType[i])
				{
					return false;
				}
			}
		}
		return true;
	}

	public override int GetHashCode()
	{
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
				// Enum elements cannot be null, so every entry is written, including duplicates.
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

			// The loop runs until GetElement returns an empty string, and startFrom is shared by
			// ref across the calls.
			x = GetElement(sXML, "mediaType", ref startFrom);
			while(x != "")
			{
				// The UNDEFINED start value is replaced straight away by the lookup result.
				MediaType.TYPE mediaTypeObject = MediaType.TYPE.UNDEFINED;
				mediaTypeObject = MediaType.GetTypeFromName(x);
				arr.Add(mediaTypeObject);
				x = GetElement(sXML, "mediaType", ref startFrom);
			}
			// If no mediaType elements appear, the field is left unchanged.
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
