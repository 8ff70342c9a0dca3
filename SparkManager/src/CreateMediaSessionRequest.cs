/*
 * Holds a create-media-session request: a connection id plus a list of media-creation entries,
 * comparable field by field and convertible to and from XML. Equals first requires the base
 * request to match, then compares connectionId, then the mediaInfo arrays element by element in
 * order. SerializeProperties writes connectionId, then wraps each non-null entry in its own
 * mediaInfo element and lets the entry write its own children. DeserializeProperties reverses this
 * by scanning sXML for successive mediaInfo elements and rebuilding the array.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for CreateMediaSessionRequest
	/// </summary>
	public class CreateMediaSessionRequest : BaseRequest
	{
		#region Properties
		public int connectionId = 0;
		/// <summary>
		/// Null means no entries. Null and an empty array both serialize to no mediaInfo elements,
		/// but Equals treats them as unequal.
		/// </summary>
		public MediaCreateInformation[] mediaInfo = null;
		#endregion
#region Overloads
	public static bool operator ==(CreateMediaSessionRequest lhs, CreateMediaSessionRequest rhs)
	{
		// Casting to Object forces a reference test, so this check does not call the overloaded
		// operator again.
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

	public static bool operator !=(CreateMediaSessionRequest lhs, CreateMediaSessionRequest rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as CreateMediaSessionRequest == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		CreateMediaSessionRequest rq = (CreateMediaSessionRequest) obj;
		if (connectionId != rq.connectionId)
		{
			return false;
		}
		// Exactly one side null is a mismatch; both null falls through and counts as equal.
		if ((mediaInfo == null && rq.mediaInfo != null)
			|| (mediaInfo != null && rq.mediaInfo == null))
		{
			return false;
		}
		if (mediaInfo != null && rq.mediaInfo != null)
		{
			if (mediaInfo.Length != rq.mediaInfo.Length)
			{
				return false;
			}
			for (int i = 0; i < mediaInfo.Length; i++)
			{
				// Order matters, so {A,B} and {B,A} differ. This uses MediaCreateInformation's !=
				// operator, which is a reference test unless that type overloads it.
				if (mediaInfo[i] != rq.mediaInfo[i])
				{
					return false;
				}
			}
		}
		return true;
	}

	public override int GetHashCode()
	{
		// Only the base hash is returned; connectionId and mediaInfo are not mixed in.
		return base.GetHashCode();
	}

#endregion
#region Methods

	/// <summary>
	/// Serialize the properties to xml
	/// </summary>
	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
			xmlWriter.WriteElementString("connectionId",Convert.ToString(connectionId));

			if (mediaInfo != null)
			{
				foreach(MediaCreateInformation x in mediaInfo)
				{
					// Null entries are dropped, so {a, null, b} is written as two mediaInfo
					// elements and reads back as a two-element array.
					if (x == null)
					{
						continue;
					}
					xmlWriter.WriteStartElement(null,"mediaInfo",null);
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
			connectionId = GetElementAsInt(sXML, "connectionId");

			int startFrom = 0;
			string x = "";
			ArrayList arr = new ArrayList();
			arr.Clear();

			// startFrom is passed by ref and shared across every call in this scan; the loop stops
			// when GetElement returns an empty string.
			x = GetElement(sXML, "mediaInfo", ref startFrom);
			while(x != "")
			{
				MediaCreateInformation mediaInfoObject = new MediaCreateInformation();
				mediaInfoObject.DeserializeProperties(x);
				arr.Add(mediaInfoObject);
				x = GetElement(sXML, "mediaInfo", ref startFrom);
			}
			// With no mediaInfo elements found, the field keeps its previous value rather than
			// being reset to null.
			if (arr.Count > 0)
			{
				mediaInfo = new MediaCreateInformation[arr.Count];
				for (int i =0; i<arr.Count; i++)
				{
					mediaInfo[i] = (MediaCreateInformation)arr[i];
				}
			}
	}
	#endregion
	}
}
