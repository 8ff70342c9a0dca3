/*
 * Request that carries one LocationMode.TYPE value. The value is written as a mode element through
 * LocationMode.GetNameFromType and read back through LocationMode.GetTypeFromName, so those two
 * mappings must agree for a round trip.
 */
using System;

using System.Xml;

namespace SparkManager
{
	public class SetPresenceLocationModeRequest : BaseRequest
	{
		/// <summary>
		/// An enum, so it is never null and holds the enum's default until it is set.
		/// </summary>
		public LocationMode.TYPE	mode; /* optional */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (SetPresenceLocationModeRequest lhs, SetPresenceLocationModeRequest rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (SetPresenceLocationModeRequest lhs, SetPresenceLocationModeRequest rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as SetPresenceLocationModeRequest == (SetPresenceLocationModeRequest)null)
				return false;

			if (!base.Equals(obj))
				return false;

			SetPresenceLocationModeRequest rhs = (SetPresenceLocationModeRequest) obj;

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
			// Written every time, because there is no Specified flag to mark the mode as left out.
			xmlWriter.WriteElementString("mode", LocationMode.GetNameFromType(mode));
		}

		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			mode = LocationMode.GetTypeFromName(GetElement(sXML, "mode"));
		}
	}
} 
