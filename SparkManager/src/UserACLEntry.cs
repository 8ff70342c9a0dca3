/*
 * Defines a flat entry of seven strings, each written as a child element named after its field and
 * read back by the same name; UpdateACLEntryRequest nests it under an acl element.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class UserACLEntry : XMLObject
	{
		public String watcherUserId;
		public String watcherUserURI;
		public String watcherDisplayName;
		public String accessLevel;
		public String accessName;
		public String id;
		public String rowVersion;

				public static bool operator == (UserACLEntry lhs, UserACLEntry rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (UserACLEntry lhs, UserACLEntry rhs)
				{
					return !(lhs == rhs);
				}

				/// <summary>
				/// Every string is compared by value, including id and rowVersion, so entries match
				/// only when all seven agree; a null field never equals an empty one.
				/// </summary>
				public override bool Equals(Object obj)
				{
					if (obj as UserACLEntry == null) return false;
					if (base.Equals(obj) == false) return false;
					UserACLEntry cmp = (UserACLEntry)obj;

					if (watcherUserId != cmp.watcherUserId) return false;
					if (watcherUserURI != cmp.watcherUserURI) return false;
					if (watcherDisplayName != cmp.watcherDisplayName) return false;
					if (accessLevel != cmp.accessLevel) return false;
					if (accessName != cmp.accessName) return false;
					if (id != cmp.id) return false;
					if (rowVersion != cmp.rowVersion) return false;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}

				/// <summary>
				/// All seven tags are written in a fixed order whatever their values, unlike
				/// RemoveACLEntryRequest, which skips null identifiers.
				/// </summary>
				public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("watcherUserId", watcherUserId);
			xmlWriter.WriteElementString("watcherUserURI", watcherUserURI);
			xmlWriter.WriteElementString("watcherDisplayName", watcherDisplayName);
			xmlWriter.WriteElementString("accessLevel", accessLevel);
			xmlWriter.WriteElementString("accessName", accessName);
			xmlWriter.WriteElementString("id", id);
			xmlWriter.WriteElementString("rowVersion", rowVersion);
		}

		/// <summary>
		/// Each field is reassigned from sXML by its tag name; only these seven tags are looked up.
		/// </summary>
		public override void DeserializeProperties(String sXML)
		{
			//watcherUserId
			watcherUserId = GetElement(sXML, "watcherUserId");

			//watcherUserURI
			watcherUserURI = GetElement(sXML, "watcherUserURI");

			//watcherDisplayName
			watcherDisplayName = GetElement(sXML, "watcherDisplayName");

			//accessLevel
			accessLevel = GetElement(sXML, "accessLevel");

			//accessName
			accessName = GetElement(sXML, "accessName");

			//id
			id = GetElement(sXML, "id");

			//rowVersion
			rowVersion = GetElement(sXML, "rowVersion");

		}
	}
}
