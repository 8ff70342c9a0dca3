/*
 * Holds a create-media-session response: a list of media information entries, comparable field by
 * field and convertible to and from XML. Equals first requires the base response to match, then
 * compares the mediaInformation arrays in order. SerializeProperties wraps each non-null entry in
 * a mediaInformation element and lets the entry write its own children. DeserializeProperties
 * scans sXML for successive mediaInformation elements, has a new MediaInformation parse each one,
 * and then copies the results into a fresh array.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for CreateMediaSessionResponse
	/// </summary>
	public class CreateMediaSessionResponse : BaseResponse
	{
		#region Properties
		/// <summary>
		/// Null and an empty array both serialize to nothing, but Equals treats them as different.
		/// </summary>
		public MediaInformation[] mediaInformation = null;
		#endregion
#region Overloads
	public static bool operator ==(CreateMediaSessionResponse lhs, CreateMediaSessionResponse rhs)
	{
		// Casting to Object avoids calling this operator again.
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

	public static bool operator !=(CreateMediaSessionResponse lhs, CreateMediaSessionResponse rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as CreateMediaSessionResponse == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		CreateMediaSessionResponse rsp = (CreateMediaSessionResponse) obj;
		if ((mediaInformation == null && rsp.mediaInformation != null)
			|| (mediaInformation != null && rsp.mediaInformation == null))
		{
			return false;
		}
		if (mediaInformation != null && rsp.mediaInformation != null)
		{
			if (mediaInformation.Length != rsp.mediaInformation.Length)
			{
				return false;
			}
			for (int i = 0; i < mediaInformation.Length; i++)
			{
				// This is an order-sensitive, element-wise test that uses MediaInformation's !=
				// operator, which compares references unless that type overloads it.
				if (mediaInformation[i] != rsp.mediaInformation[i])
				{
					return false;
				}
			}
		}
		return true;
	}

	public override int GetHashCode()
	{
		// Only the base hash is used, so equal responses still hash alike as far as the base is
		// concerned.
		return base.GetHashCode();
	}

#endregion
#region Methods

	/// <summary>
	/// Serialize the properties to xml
	/// </summary>
	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
			if (mediaInformation != null)
			{
				foreach(MediaInformation x in mediaInformation)
				{
					// Null entries are skipped, so a round trip of {a, null} comes back as {a}.
					if (x == null)
					{
						continue;
					}
					xmlWriter.WriteStartElement(null,"mediaInformation",null);
					x.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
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

			// The ref startFrom is shared by every call in the scan, and the loop ends when
			// GetElement returns an empty string.
			x = GetElement(sXML, "mediaInformation", ref startFrom);
			while(x != "")
			{
				MediaInformation mediaInformationObject = new MediaInformation();
				mediaInformationObject.DeserializeProperties(x);
				arr.Add(mediaInformationObject);
				x = GetElement(sXML, "mediaInformation", ref startFrom);
			}
			// When no elements are found, mediaInformation keeps whatever value it already had.
			if (arr.Count > 0)
			{
				mediaInformation = new MediaInformation[arr.Count];
				for (int i =0; i<arr.Count; i++)
				{
					mediaInformation[i] = (MediaInformation)arr[i];
				}
			}
	}
	#endregion
	}
}
