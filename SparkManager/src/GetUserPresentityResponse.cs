/*
 * Response that holds an array of UserPresentity values. Serialization wraps each non-null entry
 * in a userPresentity element and lets the entry write its own children. Deserialization finds
 * each userPresentity element, creates a UserPresentity for it, lets that object parse the inner
 * text, and copies the collected list into a fixed-size array. Equality runs base.Equals and then
 * compares the arrays entry by entry.
 */
using System;

using System.Xml;
using System.Collections;

namespace SparkManager
{
	/// <summary>
	/// GetUserPresentityResponse
	/// </summary>
	public class GetUserPresentityResponse : BaseResponse
	{
		public UserPresentity[] userPresentity; /* mandatory */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (GetUserPresentityResponse lhs, GetUserPresentityResponse rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (GetUserPresentityResponse lhs, GetUserPresentityResponse rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as GetUserPresentityResponse == (GetUserPresentityResponse)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			GetUserPresentityResponse rhs = (GetUserPresentityResponse) obj;

			// A null array equals only a null array. Otherwise the lengths must match and each
			// index is compared with != on UserPresentity, so equality rests on that type's
			// operator.
			if (this.userPresentity == null && rhs.userPresentity != null || this.userPresentity != null && rhs.userPresentity == null)
					return false;
			else
			{
				if (this.userPresentity != null && rhs.userPresentity != null)
				{
					if (this.userPresentity.Length != rhs.userPresentity.Length)
						return false;

					for (int i = 0; i < this.userPresentity.Length;i++)
					{
						if (this.userPresentity[i] != rhs.userPresentity[i])
							return false;
					}
				}
			}

			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (userPresentity != null)
			{
				foreach (UserPresentity userPresentityIT in userPresentity)
				{
					// Null entries produce no element, so they are absent from the XML and from
					// any array read back from it.
					if (userPresentityIT == (UserPresentity)null)
						continue;
					xmlWriter.WriteStartElement(null, "userPresentity", null);
					userPresentityIT.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			string psUserPresentityXML = "";
			ArrayList userPresentityTempList = new ArrayList();  
			int userPresentityIndex = 0;
			userPresentityTempList.Clear();
			// The ref index moves the search forward on each call; the loop stops at the first
			// empty result.
			psUserPresentityXML = GetElement(sXML, "userPresentity", ref userPresentityIndex);
			while (psUserPresentityXML != "")
			{
				// Each match gets a fresh object, so no entry in the array shares state with
				// another.
				UserPresentity userPresentityTemp = new UserPresentity();
				userPresentityTemp.DeserializeProperties(psUserPresentityXML);
				userPresentityTempList.Add(userPresentityTemp);
				psUserPresentityXML = GetElement(sXML, "userPresentity", ref userPresentityIndex);
			}
			// Example: three userPresentity elements give a list of three and a three-entry array.
			// No elements leave the field unassigned.
			if (userPresentityTempList.Count > 0)
			{
				userPresentity = new UserPresentity[userPresentityTempList.Count];
				for (int i = 0; i < userPresentityTempList.Count; i++)
				{
					userPresentity[i] = (UserPresentity)userPresentityTempList[i];
				}
			}
				
		}
	}
} 
