/*
 * Event that carries one LocationMode.TYPE value. The value is written as its name through
 * LocationMode.GetNameFromType and read back through LocationMode.GetTypeFromName, so a round trip
 * depends on those two mappings agreeing.
 */
using System;

using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// PresenceLocationModeUpdatedEvent
	/// </summary>
	public class PresenceLocationModeUpdatedEvent : BaseMessage
	{
		/// <summary>
		/// An enum, so it is never null; an instance that has not been set holds the enum's default
		/// value.
		/// </summary>
		public LocationMode.TYPE	mode; /* optional */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (PresenceLocationModeUpdatedEvent lhs, PresenceLocationModeUpdatedEvent rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (PresenceLocationModeUpdatedEvent lhs, PresenceLocationModeUpdatedEvent rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as PresenceLocationModeUpdatedEvent == (PresenceLocationModeUpdatedEvent)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			PresenceLocationModeUpdatedEvent rhs = (PresenceLocationModeUpdatedEvent) obj;

			// Compared as enum values after base.Equals.
			if (this.mode != rhs.mode)
					return false;
						
			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// Always written, because no Specified flag marks the field as unset.
			xmlWriter.WriteElementString("mode", LocationMode.GetNameFromType(mode));
		}

		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			mode = LocationMode.GetTypeFromName(GetElement(sXML, "mode"));
		}
	}
} 
