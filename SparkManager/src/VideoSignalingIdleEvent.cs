/*
 * Carries three integer ids and an idle-reason enum as a BaseMessage, compared field by field and
 * written to XML as four elements. The reason is stored as a name via
 * VideoIdleReason.GetNameFromType and mapped back with GetTypeFromName when read.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class VideoSignalingIdleEvent : BaseMessage
	{
		public int connectionId;
		public int windowId;
		public int sessionId;
		public VideoIdleReason.TYPE videoidleReason;

		public static bool operator==( VideoSignalingIdleEvent lhs, VideoSignalingIdleEvent rhs )
		{
			// If both are null, or both are same instance, return true.
			if (System.Object.ReferenceEquals(lhs, rhs))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object) lhs == null) || ((object) rhs == null))
			{
				return false;
			}

			return lhs.Equals( rhs );
		}

		public static bool operator!=( VideoSignalingIdleEvent lhs, VideoSignalingIdleEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			if ( obj as VideoSignalingIdleEvent == null ) return false;
			// The base comparison runs before any field here, so a base difference returns false
			// at once.
			if ( !base.Equals( obj ) ) return false;

			VideoSignalingIdleEvent that = (VideoSignalingIdleEvent) obj;

			if ( this.connectionId != that.connectionId ) return false;
			if ( this.windowId != that.windowId ) return false;
			if ( this.sessionId != that.sessionId ) return false;
			// videoidleReason is an enum, compared by value.
			if ( this.videoidleReason != that.videoidleReason ) return false;

			return true;
		}

		/// <summary>
		/// Only the base hash is returned; the four fields don't affect it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString( "connectionId", Convert.ToString( this.connectionId ) );
			xmlWriter.WriteElementString( "windowId", Convert.ToString( this.windowId ) );
			xmlWriter.WriteElementString( "sessionId", Convert.ToString( this.sessionId ) );
			// The element name keeps the field's spelling, videoidleReason, and
			// DeserializeProperties must ask for exactly that name.
			xmlWriter.WriteElementString( "videoidleReason", VideoIdleReason.GetNameFromType( this.videoidleReason ) );
		}

		public override void DeserializeProperties(string sXML)
		{
			this.connectionId = GetElementAsInt(sXML, "connectionId");
			this.windowId = GetElementAsInt(sXML, "windowId");
			this.sessionId = GetElementAsInt(sXML, "sessionId");
			this.videoidleReason = VideoIdleReason.GetTypeFromName(GetElement(sXML, "videoidleReason"));
		}
	}
}
