/*
 * Defines request and response types whose fields are written as XML child elements.
 * UpdateACLEntryRequest nests a UserACLEntry under an acl element beside an action string, and
 * RemoveACLEntryRequest carries watcherId and watcherURI strings. The two response types declare
 * no fields of their own, so their equality rests on the type test and the inherited BaseResponse
 * comparison.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class UpdateACLEntryRequest : BaseRequest
	{
		public UserACLEntry acl;
		public String action;

				public static bool operator == (UpdateACLEntryRequest lhs, UpdateACLEntryRequest rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (UpdateACLEntryRequest lhs, UpdateACLEntryRequest rhs)
				{
					return !(lhs == rhs);
				}

				public override bool Equals(Object obj)
				{
					if (obj as UpdateACLEntryRequest == null) return false;
					if (base.Equals(obj) == false) return false;
					UpdateACLEntryRequest cmp = (UpdateACLEntryRequest)obj;

					// acl goes through UserACLEntry's overloaded !=, so two separately built
					// entries with the same seven strings are equal and two nulls match.
					if (acl != cmp.acl) return false;
					if (action != cmp.action) return false;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}

				/// <summary>
				/// The acl element appears only when acl is set, while action is written even when
				/// null.
				/// </summary>
				public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (acl != null)
			{
				xmlWriter.WriteStartElement(null, "acl", null);
				acl.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}

			xmlWriter.WriteElementString("action", action);
		}

		/// <summary>
		/// acl is created only when its tag yields text; action is always reassigned from the
		/// input.
		/// </summary>
		public override void DeserializeProperties(String sXML)
		{
			string s = GetElement(sXML, "acl");
			if (s != "")
			{
				acl = new UserACLEntry();
				acl.DeserializeProperties(s);
			}

			action = GetElement(sXML, "action");
		}

	}

	public class UpdateACLEntryResponse : BaseResponse
	{

				public static bool operator == (UpdateACLEntryResponse lhs, UpdateACLEntryResponse rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (UpdateACLEntryResponse lhs, UpdateACLEntryResponse rhs)
				{
					return !(lhs == rhs);
				}

				/// <summary>
				/// With no fields of its own, equality reduces to the type test and the inherited
				/// comparison.
				/// </summary>
				public override bool Equals(Object obj)
				{
					if (obj as UpdateACLEntryResponse == null) return false;
					if (base.Equals(obj) == false) return false;
					UpdateACLEntryResponse cmp = (UpdateACLEntryResponse)obj;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}
			}

	public class RemoveACLEntryRequest : BaseRequest
	{
		public String watcherId;
		public String watcherURI;

				public static bool operator == (RemoveACLEntryRequest lhs, RemoveACLEntryRequest rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (RemoveACLEntryRequest lhs, RemoveACLEntryRequest rhs)
				{
					return !(lhs == rhs);
				}

				public override bool Equals(Object obj)
				{
					if (obj as RemoveACLEntryRequest == null) return false;
					if (base.Equals(obj) == false) return false;
					RemoveACLEntryRequest cmp = (RemoveACLEntryRequest)obj;

					if (watcherId != cmp.watcherId) return false;
					if (watcherURI != cmp.watcherURI) return false;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}

				/// <summary>
				/// Each identifier is written only when non-null, so a request can carry either one
				/// alone or both.
				/// </summary>
				public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (watcherId != null)
			{
				xmlWriter.WriteElementString("watcherId", watcherId);
			}
			if (watcherURI != null)
			{
				xmlWriter.WriteElementString("watcherURI", watcherURI);
			}
		}

		/// <summary>
		/// Both fields are read unconditionally, so an identifier left out when writing is still
		/// reassigned from whatever GetElement returns for a missing tag.
		/// </summary>
		public override void DeserializeProperties(String sXML)
		{
			watcherId = GetElement(sXML, "watcherId");
			watcherURI = GetElement(sXML, "watcherURI");
		}

	}

	public class RemoveACLEntryResponse : BaseResponse
	{

				public static bool operator == (RemoveACLEntryResponse lhs, RemoveACLEntryResponse rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (RemoveACLEntryResponse lhs, RemoveACLEntryResponse rhs)
				{
					return !(lhs == rhs);
				}

				/// <summary>
				/// As with the update response, only the type test and the inherited check apply.
				/// </summary>
				public override bool Equals(Object obj)
				{
					if (obj as RemoveACLEntryResponse == null) return false;
					if (base.Equals(obj) == false) return false;
					RemoveACLEntryResponse cmp = (RemoveACLEntryResponse)obj;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}
			}
}
