/*
 * Holds a start-media-session request: a connection id plus a list of media-start entries,
 * comparable field by field and convertible to and from XML. Equals requires the base request to
 * match, then compares connectionId and the sessionInfo arrays element by element in order.
 * SerializeProperties writes connectionId, then wraps each non-null entry in a sessionInfo element
 * that the entry fills itself. DeserializeProperties reads connectionId, then scans for successive
 * sessionInfo elements and has a new MediaStartInformation parse each one.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for StartMediaSessionRequest
	/// </summary>
	public class StartMediaSessionRequest : BaseRequest
	{
		#region Properties
		public int connectionId = 0;
		/// <summary>
		/// Null and an empty array both produce no sessionInfo elements, but Equals distinguishes
		/// them.
		/// </summary>
		public MediaStartInformation[] sessionInfo = null;
		#endregion
#region Overloads
	public static bool operator ==(StartMediaSessionRequest lhs, StartMediaSessionRequest rhs)
	{
		// Casting to Object avoids re-entering this operator.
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

	public static bool operator !=(StartMediaSessionRequest lhs, StartMediaSessionRequest rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as StartMediaSessionRequest == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		StartMediaSessionRequest rq = (StartMediaSessionRequest) obj;
		if (connectionId != rq.connectionId)
		{
			return false;
		}
		// Exactly one side null is a mismatch; both null counts as equal.
		if ((sessionInfo == null && rq.sessionInfo != null)
			|| (sessionInfo != null && rq.sessionInfo == null))
		{
			return false;
		}
		if (sessionInfo != null && rq.sessionInfo != null)
		{
			if (sessionInfo.Length != rq.sessionInfo.Length)
			{
				return false;
			}
			for (int i = 0; i < sessionInfo.Length; i++)
			{
				// This is an order-sensitive comparison that uses MediaStartInformation's !=
				// operator, which is a reference test unless that type overloads it.
				if (sessionInfo[i] != rq.sessionInfo[i])
				{
					return false;
				}
			}
		}
		return true;
	}

	public override int GetHashCode()
	{
		// Only the base hash is returned.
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

			if (sessionInfo != null)
			{
				foreach(MediaStartInformation x in sessionInfo)
				{
					// Null entries are skipped, so {a, null, b} reads back as a two-element array.
					if (x == null)
					{
						continue;
					}
					xmlWriter.WriteStartElement(null,"sessionInfo",null);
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

			// The loop ends when GetElement returns an empty string, and startFrom is passed by
			// ref to every call.
			x = GetElement(sXML, "sessionInfo", ref startFrom);
			while(x != "")
			{
				MediaStartInformation sessionInfoObject = new MediaStartInformation();
				sessionInfoObject.DeserializeProperties(x);
				arr.Add(sessionInfoObject);
				x = GetElement(sXML, "sessionInfo", ref startFrom);
			}
			// If no sessionInfo elements are found, sessionInfo keeps its earlier value.
			if (arr.Count > 0)
			{
				sessionInfo = new MediaStartInformation[arr.Count];
				for (int i =0; i<arr.Count; i++)
				{
					sessionInfo[i] = (MediaStartInformation)arr[i];
				}
			}
	}
	#endregion
	}
}
