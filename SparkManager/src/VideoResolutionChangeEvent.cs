/*
 * Reports a change of video resolution as a message derived from BaseMessage, carrying width,
 * height, a remote flag and four integer identifiers. Each field is written as its own element:
 * integers through Convert.ToString and the flag through WriteBoolElement. Each is read back with
 * the matching GetElementAsInt or GetElementAsBool helper. Equality compares all seven values
 * after the base check.
 */
#region Using Directives

using System;
using System.Xml;

#endregion

namespace SparkManager
{
	public class VideoResolutionChangeEvent: BaseMessage
	{
		#region Fields

		public int width;
		public int height;
		public bool isRemote;
		public int conferenceId;
		public int connectionId;
		public int sessionId;
		public int windowId;

		#endregion

		#region Constructors and Finalizers

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoResolutionChangeEvent"/> class.
		/// </summary>
		public VideoResolutionChangeEvent()
		{
		}

		#endregion

		#region Methods

		public static bool operator == (VideoResolutionChangeEvent lhs, VideoResolutionChangeEvent rhs)
		{
			if(((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}
			else if(((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
			return lhs.Equals(rhs);
		}

	   	public static bool operator != (VideoResolutionChangeEvent lhs, VideoResolutionChangeEvent rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as VideoResolutionChangeEvent == null)  return false;
			if (!base.Equals(obj))  return false;
			VideoResolutionChangeEvent readOnlyObj = (VideoResolutionChangeEvent)obj;

			// All seven fields must match; two events that differ only in windowId, say 1 versus
			// 2, are unequal.
			if (width != readOnlyObj.width) return false;
			if (height != readOnlyObj.height) return false;
			if (isRemote != readOnlyObj.isRemote) return false;
			if (conferenceId != readOnlyObj.conferenceId) return false;
			if (connectionId != readOnlyObj.connectionId) return false;
			if (sessionId != readOnlyObj.sessionId) return false;
			if (windowId != readOnlyObj.windowId) return false;

			return true;
		}

		public override int GetHashCode()
		{
		// The hash comes from the base class only, so none of the seven fields affect it.
		return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// Every field is written unconditionally, zeros included, so all seven elements are
			// always present in the output.
			xmlWriter.WriteElementString("width", Convert.ToString(width));
			xmlWriter.WriteElementString("height", Convert.ToString(height));
			WriteBoolElement(xmlWriter, "isRemote", isRemote);
			xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
			xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
			xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
			xmlWriter.WriteElementString("windowId", Convert.ToString(windowId));
		}

		public override void DeserializeProperties(string sXML)
		{
			// VideoResolutionChangeEvent Property
			width = GetElementAsInt(sXML, "width");
			// Each field is overwritten on every call, so no value from before deserialization
			// survives.
			height = GetElementAsInt(sXML, "height");
			isRemote = GetElementAsBool(sXML, "isRemote");
			conferenceId = GetElementAsInt(sXML, "conferenceId");
			connectionId = GetElementAsInt(sXML, "connectionId");
			sessionId = GetElementAsInt(sXML, "sessionId");
			windowId = GetElementAsInt(sXML, "windowId");
		}

		#endregion
	}
}
