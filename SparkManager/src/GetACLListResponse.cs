/*
 * Response that holds an array of UserACLEntry values. Each entry is written as an aclList element
 * that wraps the entry's own serialized properties. Reading finds each aclList element, builds one
 * UserACLEntry from its text and gathers the results into the array. Equality compares the arrays
 * entry by entry after base.Equals.
 */
using System;

using System.Xml;
using System.Collections;

namespace SparkManager
{
	/// <summary>
	/// GetACLListResponse
	/// </summary>
	public class GetACLListResponse : BaseResponse
	{
		/// <summary>
		/// The field stays null when the parsed text has no aclList element.
		/// </summary>
		public UserACLEntry[] aclList; /* mandatory */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (GetACLListResponse lhs, GetACLListResponse rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (GetACLListResponse lhs, GetACLListResponse rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as GetACLListResponse == (GetACLListResponse)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			GetACLListResponse rhs = (GetACLListResponse) obj;

			// A null array equals only a null array. Two non-null arrays must have the same length
			// and the same entries at each index, compared with != on UserACLEntry, so the result
			// depends on that type's operator.
			if (this.aclList == null && rhs.aclList != null || this.aclList != null && rhs.aclList == null)
					return false;
			else
			{
				if (this.aclList != null && rhs.aclList != null)
				{
					if (this.aclList.Length != rhs.aclList.Length)
						return false;

					for (int i = 0; i < this.aclList.Length;i++)
					{
						if (this.aclList[i] != rhs.aclList[i])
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
			if (aclList != null)
			{
				foreach (UserACLEntry aclListIT in aclList)
				{
					// Null entries are skipped, so an array of three with one null writes two
					// aclList elements.
					if (aclListIT == (UserACLEntry)null)
						continue;
					xmlWriter.WriteStartElement(null, "aclList", null);
					aclListIT.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			string psAclListXML = "";
			ArrayList aclListTempList = new ArrayList();  
			int aclListIndex = 0;
			aclListTempList.Clear();
			// The index is passed by ref and carries state between calls, which lets the loop step
			// to the next aclList element. The loop ends when an empty string comes back.
			psAclListXML = GetElement(sXML, "aclList", ref aclListIndex);
			while (psAclListXML != "")
			{
				UserACLEntry aclListTemp = new UserACLEntry();
				aclListTemp.DeserializeProperties(psAclListXML);
				aclListTempList.Add(aclListTemp);
				psAclListXML = GetElement(sXML, "aclList", ref aclListIndex);
			}
			// When no element matched, the field is not assigned and keeps whatever value it
			// already had.
			if (aclListTempList.Count > 0)
			{
				aclList = new UserACLEntry[aclListTempList.Count];
				for (int i = 0; i < aclListTempList.Count; i++)
				{
					aclList[i] = (UserACLEntry)aclListTempList[i];
				}
			}
				
		}
	}
} 
