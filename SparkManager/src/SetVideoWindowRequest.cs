/*
 * Carries video window layout as a request: a local window, a single remote window and a list of
 * remote windows, each a VideoWindow that serializes itself inside a wrapper element. Single
 * windows are written only when non-null and read only when their element is non-empty. The list
 * is written as repeated remoteWindowList elements and read back in order. Equality checks the
 * base request, both single windows, then the list's nullness, length and each position, all
 * through VideoWindow's != operator.
 */
#region Using Directives

using System;
using System.Xml;
using System.Collections;

#endregion

namespace SparkManager
{
	public class SetVideoWindowRequest: BaseRequest
	{
		#region Fields

		public VideoWindow localWindow;
		public VideoWindow remoteWindow;
		public VideoWindow[] remoteWindowList;

		#endregion

		#region Methods

		public static bool operator == (SetVideoWindowRequest lhs, SetVideoWindowRequest rhs)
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

	   	public static bool operator != (SetVideoWindowRequest lhs, SetVideoWindowRequest rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as SetVideoWindowRequest == null)  return false;
			if (!base.Equals(obj))  return false;
			SetVideoWindowRequest readOnlyObj = (SetVideoWindowRequest)obj;

			if (localWindow != readOnlyObj.localWindow) return false;
			if (remoteWindow != readOnlyObj.remoteWindow) return false;
			// A null list and an empty list count as different.
			if ((remoteWindowList == null)&& (readOnlyObj.remoteWindowList != null) || 
				(remoteWindowList != null) && (readOnlyObj.remoteWindowList == null)) 
			{
				return false;
			}

			if ((remoteWindowList != null) && (readOnlyObj.remoteWindowList != null))
			{
				if (remoteWindowList.Length != readOnlyObj.remoteWindowList.Length) return false;
				for (int index = 0; index < remoteWindowList.Length; index++)
				{
					// Position-sensitive: the same windows in another order make the requests
					// unequal.
					if (remoteWindowList[index] != readOnlyObj.remoteWindowList[index]) return false;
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
			// A null window writes no element, so a reader's localWindow keeps whatever value it
			// had.
			if (this.localWindow != null)
			{
				xmlWriter.WriteStartElement(null, "localWindow", null);
				this.localWindow.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.remoteWindow != null)
			{
				xmlWriter.WriteStartElement(null, "remoteWindow", null);
				this.remoteWindow.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.remoteWindowList != null)
			{
				foreach(VideoWindow item in this.remoteWindowList)
				{
					// Null list entries are skipped, so the written count can be lower than
					// remoteWindowList.Length.
					if (item != null)
					{
						xmlWriter.WriteStartElement(null, "remoteWindowList", null);
						item.SerializeProperties(xmlWriter);
						xmlWriter.WriteEndElement();
					}
				}
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			int index;
			
			// SetVideoWindowRequest Property
			string xmlElement;
	
			// Collection members buffer
			ArrayList alXMLCompanyTypes = new ArrayList();
	
			// Collection local members
			VideoWindow remoteWindowList_item;
			string localWindow_XMLobj = GetElement(sXML, "localWindow");
			// Only a non-empty element creates a new VideoWindow; otherwise localWindow is left
			// unchanged rather than set to null.
			if (localWindow_XMLobj != "")
			{
				this.localWindow = new VideoWindow();
				this.localWindow.DeserializeProperties(localWindow_XMLobj);
			}

			// Handled the same way as localWindow, read by name without the index overload.
			string remoteWindow_XMLobj = GetElement(sXML, "remoteWindow");
			if (remoteWindow_XMLobj != "")
			{
				this.remoteWindow = new VideoWindow();
				this.remoteWindow.DeserializeProperties(remoteWindow_XMLobj);
			}

			// Deserialize remoteWindowList
			index = 0;
			// The list scan starts with index at zero, stepping through repeated remoteWindowList
			// elements until GetElement returns an empty string.
			alXMLCompanyTypes.Clear();
	
			// Get remoteWindowList
			xmlElement = GetElement(sXML, "remoteWindowList", ref index);
	
			while (!xmlElement.Equals(""))
			{
				// Load the temporary storage
				remoteWindowList_item = new VideoWindow();
				remoteWindowList_item.DeserializeProperties(xmlElement);
	
				// Add the element buffer
				alXMLCompanyTypes.Add(remoteWindowList_item);
	
				// Get the next element
				xmlElement = GetElement(sXML, "remoteWindowList", ref index);
			}
	
			// Add the picklist members to the buffer object
			if (alXMLCompanyTypes.Count > 0)
			{
				// Replaced only when at least one element was read.
				this.remoteWindowList = new VideoWindow[alXMLCompanyTypes.Count];
	
				for (int i=0; i<alXMLCompanyTypes.Count; i++)
				{
					this.remoteWindowList[i] = (VideoWindow)alXMLCompanyTypes[i];
				}
			}
		}

		#endregion
	}
}
