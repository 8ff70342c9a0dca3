/*
 * Holds a stop-media-session request: a connection id, a list of session ids, one media type and
 * one media direction, comparable field by field and convertible to and from XML. Equals compares
 * the base part, connectionId, the sessionIds array in order, and then both enums.
 * SerializeProperties writes connectionId, then one sessionIds element per id, then the two enum
 * names. DeserializeProperties reads them back in the same order, scanning repeatedly for
 * sessionIds and then reading each enum by name.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for StopMediaSessionRequest
	/// </summary>
	public class StopMediaSessionRequest : BaseRequest
	{
		#region Properties
		public int connectionId = 0;
		/// <summary>
		/// Null and an empty array both serialize to no sessionIds elements but compare unequal.
		/// </summary>
		public int[] sessionIds = null;
		/// <summary>
		/// With no initializer, these enums start at the value zero of their type.
		/// </summary>
		public MediaType.TYPE mediaType;
		public MediaDirection.TYPE mediaDirection;
		#endregion
#region Overloads
	/// <summary>
	/// The Object casts keep the null checks from recursing into this operator.
	/// </summary>
	public static bool operator ==(StopMediaSessionRequest lhs, StopMediaSessionRequest rhs)
	{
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

	public static bool operator !=(StopMediaSessionRequest lhs, StopMediaSessionRequest rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as StopMediaSessionRequest == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		StopMediaSessionRequest rq = (StopMediaSessionRequest) obj;
		if (connectionId != rq.connectionId)
		{
			return false;
		}
		if ((sessionIds == null && rq.sessionIds != null)
			|| (sessionIds != null && rq.sessionIds == null))
		{
			return false;
		}
		if (sessionIds != null && rq.sessionIds != null)
		{
			if (sessionIds.Length != rq.sessionIds.Length)
			{
				return false;
			}
			for (int i = 0; i < sessionIds.Length; i++)
			{
				// This is an ordered int comparison: {1,2} does not equal {2,1}.
				if (sessionIds[i] != rq.sessionIds[i])
				{
					return false;
				}
			}
		}
		if (mediaType != rq.mediaType)
		{
			return false;
		}
		if (mediaDirection != rq.mediaDirection)
		{
			return false;
		}
		return true;
	}

	public override int GetHashCode()
	{
		// Only the base hash is used, and none of the fields here affect it.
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

			if (sessionIds != null)
			{
				foreach (int x in sessionIds)
				{
					xmlWriter.WriteElementString("sessionIds",Convert.ToString(x));
				}
			}
			// Both enums are always written, because value types cannot be null.
			xmlWriter.WriteElementString("mediaType",MediaType.GetNameFromType(mediaType));
			xmlWriter.WriteElementString("mediaDirection",MediaDirection.GetNameFromType(mediaDirection));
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

			// startFrom is shared by ref across the scan; the loop stops once GetElement returns
			// an empty string.
			x = GetElement(sXML, "sessionIds", ref startFrom);
			while(x != "")
			{
				// Convert.ToInt32 throws FormatException for non-numeric text and
				// OverflowException outside the int range, so the remaining fields are then not
				// read.
				int sessionIdsObject = Convert.ToInt32(x);
				arr.Add(sessionIdsObject);
				x = GetElement(sXML, "sessionIds", ref startFrom);
			}
			if (arr.Count > 0)
			{
				sessionIds = new int[arr.Count];
				for (int i =0; i<arr.Count; i++)
				{
					// This unboxing cast is valid because only ints were added to arr.
					sessionIds[i] = (int)arr[i];
				}
			}
			// These reads use the GetElement overload without a start position, independent of the
			// sessionIds scan.
			mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
			mediaDirection = MediaDirection.GetTypeFromName(GetElement(sXML, "mediaDirection"));
	}
	#endregion
	}
}
