/*
 * Holds a send-video-key-frame request identified by a connection id and a session id, comparable
 * field by field and convertible to and from XML. Equals requires the base request to match and
 * then both ids to be equal. SerializeProperties writes the two ids as decimal text elements, and
 * DeserializeProperties reads each one back by element name through GetElementAsInt.
 */
using System;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for SendVideoKeyFrameRequest
	/// </summary>
	public class SendVideoKeyFrameRequest : BaseRequest
	{
		#region Properties
		public int connectionId = 0;
		public int sessionId = 0;
		#endregion
#region Overloads
	/// <summary>
	/// The Object casts make the null tests reference comparisons and prevent recursion.
	/// </summary>
	public static bool operator ==(SendVideoKeyFrameRequest lhs, SendVideoKeyFrameRequest rhs)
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

	public static bool operator !=(SendVideoKeyFrameRequest lhs, SendVideoKeyFrameRequest rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as SendVideoKeyFrameRequest == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		SendVideoKeyFrameRequest rq = (SendVideoKeyFrameRequest) obj;
		// A request matches only if the base part and both ids match.
		if (connectionId != rq.connectionId)
		{
			return false;
		}
		if (sessionId != rq.sessionId)
		{
			return false;
		}
		return true;
	}

	public override int GetHashCode()
	{
		// The hash comes only from the base, not from connectionId or sessionId.
		return base.GetHashCode();
	}

#endregion
#region Methods

	/// <summary>
	/// Serialize the properties to xml
	/// </summary>
	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
			// Convert.ToString writes the int in decimal, for example 42 becomes "42".
			xmlWriter.WriteElementString("connectionId",Convert.ToString(connectionId));
			xmlWriter.WriteElementString("sessionId",Convert.ToString(sessionId));
	}

	/// <summary>
	/// Deserialize the properties xml
	/// </summary>
	public override void DeserializeProperties(string sXML)
	{
			connectionId = GetElementAsInt(sXML, "connectionId");
			sessionId = GetElementAsInt(sXML, "sessionId");
	}
	#endregion
	}
}
