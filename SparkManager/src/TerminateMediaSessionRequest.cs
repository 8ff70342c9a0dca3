/*
 * Holds a terminate-media-session request: a connection id, a list of session ids and one media
 * type, comparable field by field and convertible to and from XML. Equals compares the base part,
 * connectionId, sessionIds in order, and then mediaType. SerializeProperties writes connectionId,
 * one sessionIds element per id, and the mediaType name. DeserializeProperties reads connectionId,
 * scans every sessionIds element into an int array, and finally reads mediaType by name.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for TerminateMediaSessionRequest
	/// </summary>
	public class TerminateMediaSessionRequest : BaseRequest
	{
		#region Properties
		public int connectionId = 0;
		/// <summary>
		/// Null and an empty array produce the same XML but are unequal under Equals.
		/// </summary>
		public int[] sessionIds = null;
		/// <summary>
		/// With no initializer, this starts at the zero-valued member of MediaType.TYPE.
		/// </summary>
		public MediaType.TYPE mediaType;
		#endregion
#region Overloads
	public static bool operator ==(TerminateMediaSessionRequest lhs, TerminateMediaSessionRequest rhs)
	{
		// Casting to Object prevents recursion into this operator.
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

	public static bool operator !=(TerminateMediaSessionRequest lhs, TerminateMediaSessionRequest rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as TerminateMediaSessionRequest == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		TerminateMediaSessionRequest rq = (TerminateMediaSessionRequest) obj;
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
				// This is a positional comparison, so {5,7} and {7,5} differ.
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
		return true;
	}

	public override int GetHashCode()
	{
		// Only the base hash is used.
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
			// mediaType is always emitted, because an enum cannot be null.
			xmlWriter.WriteElementString("mediaType",MediaType.GetNameFromType(mediaType));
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

			// The loop ends when GetElement returns an empty string, and startFrom is shared by
			// ref between calls.
			x = GetElement(sXML, "sessionIds", ref startFrom);
			while(x != "")
			{
				// Non-numeric or out-of-range text makes Convert.ToInt32 throw, and mediaType is
				// then left unread.
				int sessionIdsObject = Convert.ToInt32(x);
				arr.Add(sessionIdsObject);
				x = GetElement(sXML, "sessionIds", ref startFrom);
			}
			// If no ids are found, sessionIds keeps its previous value.
			if (arr.Count > 0)
			{
				sessionIds = new int[arr.Count];
				for (int i =0; i<arr.Count; i++)
				{
					sessionIds[i] = (int)arr[i];
				}
			}
			// This read does not depend on the startFrom position used above.
			mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
	}
	#endregion
	}
}
