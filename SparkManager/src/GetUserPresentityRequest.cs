/*
 * Request that lists user identifiers as a string array. The array is written as one userId
 * element per entry and read back by collecting every userId element. Equality compares the arrays
 * position by position using string value comparison.
 */
using System;

using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class GetUserPresentityRequest : BaseRequest
	{
		/// <summary>
		/// Stays null after parsing text that contains no userId element.
		/// </summary>
		public string[]  	userId; /* mandatory */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (GetUserPresentityRequest lhs, GetUserPresentityRequest rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (GetUserPresentityRequest lhs, GetUserPresentityRequest rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as GetUserPresentityRequest == (GetUserPresentityRequest)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			GetUserPresentityRequest rhs = (GetUserPresentityRequest) obj;

			// Null and non-null arrays never match. Two arrays match only with equal length and
			// equal strings at each index, so the same ids in a different order are not equal.
			if (this.userId == null && rhs.userId != null || this.userId != null && rhs.userId == null)
					return false;
			else
			{
				if (this.userId != null && rhs.userId != null)
				{
					if (this.userId.Length != rhs.userId.Length)
						return false;

					for (int i = 0; i < this.userId.Length;i++)
					{
						if (this.userId[i] != rhs.userId[i])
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
			if (userId != null)
			{
				foreach (string userIdIT in userId)
				{
					// Unlike the arrays of objects in the other types, entries here are not
					// filtered for null before being written.
					xmlWriter.WriteElementString("userId", userIdIT);
				}
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			string psUserIdXML = "";
			ArrayList userIdTempList = new ArrayList();  
			int userIdIndex = 0;
			userIdTempList.Clear();
			// The ref index keeps the read position between calls. For example, text with two
			// userId elements takes two passes through the loop, and the third call returns the
			// empty string that ends it.
			psUserIdXML = GetElement(sXML, "userId", ref userIdIndex);
			while (psUserIdXML != "")
			{
				string userIdTemp = psUserIdXML;
				userIdTempList.Add(userIdTemp);
				psUserIdXML = GetElement(sXML, "userId", ref userIdIndex);
			}
			// With no matches the field is not assigned and keeps its prior value.
			if (userIdTempList.Count > 0)
			{
				userId = new string[userIdTempList.Count];
				for (int i = 0; i < userIdTempList.Count; i++)
				{
					userId[i] = (string)userIdTempList[i];
				}
			}
				
		}
	}
} 
