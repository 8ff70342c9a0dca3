/*
 * Defines the XML messages for reading and editing a list of one-touch buttons: list get and set,
 * single-button get, add and change, plus an event that carries an updated list, all built around
 * the OneTouchButton record at the end of the file. Every class pairs value equality (null-aware
 * operators, then base.Equals, then its own fields) with SerializeProperties and
 * DeserializeProperties overrides. These write and read child elements by name through helpers
 * inherited from the base types. List-bearing messages nest each button in a "oneTouchButtons"
 * element under a parent element and rebuild the array by scanning those children one after
 * another.
 */
using System;
using System.Xml;
using System.Collections;
namespace SparkManager
{
	/// <summary>
	/// Request with no fields of its own, so Equals reduces to the type check plus base.Equals and
	/// nothing beyond the base type's content is serialized.
	/// </summary>
	public class GetOneTouchButtonListRequest : BaseRequest
	{  


		#region comparison operators
		/// <summary>
		/// Both operands are cast to object so the null tests use reference comparison and do not
		/// re-enter this operator; two nulls are equal, exactly one null is unequal, otherwise
		/// Equals decides.
		/// </summary>
		public static bool operator == (GetOneTouchButtonListRequest lhs, GetOneTouchButtonListRequest rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		/// <summary>
		/// Defined as the negation of == so the two operators can never disagree.
		/// </summary>
		public static bool operator != (GetOneTouchButtonListRequest lhs, GetOneTouchButtonListRequest rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			// The as-cast yields null for a null argument or one of another type, and comparing
			// that with null through the overloaded == is true only then, so any non-matching
			// object is unequal.
			if (obj as GetOneTouchButtonListRequest == (GetOneTouchButtonListRequest) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				GetOneTouchButtonListRequest e = (GetOneTouchButtonListRequest)obj;
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

	}

	/// <summary>
	/// Response whose payload is the button array; equality compares arrays element by element, not
	/// by reference.
	/// </summary>
	public class GetOneTouchButtonListResponse : BaseResponse
	{  
		/// <summary>
		/// Stays null when no "oneTouchButtons" entries were found during deserialization.
		/// </summary>
		public OneTouchButton[] list;

		#region comparison operators
		public static bool operator == (GetOneTouchButtonListResponse lhs, GetOneTouchButtonListResponse rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (GetOneTouchButtonListResponse lhs, GetOneTouchButtonListResponse rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as GetOneTouchButtonListResponse == (GetOneTouchButtonListResponse) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				GetOneTouchButtonListResponse e = (GetOneTouchButtonListResponse)obj;
				// A null array and a non-null array are unequal, even when the non-null array is
				// empty; two null arrays fall through to true.
				if (list == null && e.list != null ||
					list != null && e.list == null)
				{
					return false;
				}
				else if (list != null && e.list != null)
				{
					// Lengths are checked first so the index loop never runs past the shorter
					// array.
					if (list.Length != e.list.Length)  return false;
					for(int x=0;x < list.Length; x++)            {
						// Uses OneTouchButton's overloaded !=, so entries are compared field by
						// field; two null entries count as equal and a null against a button does
						// not.
						if (list[x] != e.list[x])  return false;
					}
				}
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

		/// <summary>
		/// Writes the array as a "list" element holding one "oneTouchButtons" child per button,
		/// each filled by the button's own SerializeProperties; a null array writes nothing.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (list != null)
			{
				xmlWriter.WriteStartElement(null, "list", null); 
				foreach (OneTouchButton e in list)
				{
					// Null entries are skipped, so an array of 3 with one null entry is written as
					// 2 children and reads back as an array of length 2.
					if (e==null)continue;
						xmlWriter.WriteStartElement(null, "oneTouchButtons", null); 
						e.SerializeProperties(xmlWriter);
						xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement(); 
			}
		}
		
		/// <summary>
		/// Rebuilds the array from the "list" element by pulling successive "oneTouchButtons"
		/// children and deserializing each into a new OneTouchButton.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			int offset;
			string element="";
			ArrayList tempList = new ArrayList();
			offset=0;
			tempList.Clear();
			// Children are searched only inside the "list" content, so same-named elements
			// elsewhere in sXML are not picked up.
			string parent = GetElement(sXML, "list");
		    // offset starts at 0 and is passed by reference to every lookup, so all calls share
		    // one position while walking the children.
		    element = GetElement(parent, "oneTouchButtons", ref offset);
			// The loop stops at the first lookup that yields an empty string.
			while (element!="")
			{
				OneTouchButton object_OneTouchButton = new OneTouchButton();
				object_OneTouchButton.DeserializeProperties(element);
				tempList.Add(object_OneTouchButton);
			    element = GetElement(parent, "oneTouchButtons", ref offset);
			}
			// With no children found, list is not assigned and keeps whatever value it had before
			// this call.
			if (tempList.Count > 0)
			{
				list = new OneTouchButton[tempList.Count];
				for (int p = 0 ; p < tempList.Count ; p++)
				{
					list[p] = (OneTouchButton)tempList[p];
				}
			}
		}

	}

	/// <summary>
	/// Same array payload and same "list"/"oneTouchButtons" XML layout as
	/// GetOneTouchButtonListResponse, sent in the request direction.
	/// </summary>
	public class SetOneTouchButtonListRequest : BaseRequest
	{  
		public OneTouchButton[] list;

		#region comparison operators
		public static bool operator == (SetOneTouchButtonListRequest lhs, SetOneTouchButtonListRequest rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (SetOneTouchButtonListRequest lhs, SetOneTouchButtonListRequest rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as SetOneTouchButtonListRequest == (SetOneTouchButtonListRequest) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				SetOneTouchButtonListRequest e = (SetOneTouchButtonListRequest)obj;
				if (list == null && e.list != null ||
					list != null && e.list == null)
				{
					return false;
				}
				else if (list != null && e.list != null)
				{
					if (list.Length != e.list.Length)  return false;
					for(int x=0;x < list.Length; x++)            {
						if (list[x] != e.list[x])  return false;
					}
				}
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

		/// <summary>
		/// Null array writes nothing and null entries are skipped, matching the get-list response.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (list != null)
			{
				xmlWriter.WriteStartElement(null, "list", null); 
				foreach (OneTouchButton e in list)
				{
					if (e==null)continue;
						xmlWriter.WriteStartElement(null, "oneTouchButtons", null); 
						e.SerializeProperties(xmlWriter);
						xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement(); 
			}
		}
		
		/// <summary>
		/// Reads back the layout written by SerializeProperties; an empty or missing list leaves
		/// the field untouched.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			int offset;
			string element="";
			ArrayList tempList = new ArrayList();
			offset=0;
			tempList.Clear();
			string parent = GetElement(sXML, "list");
		    element = GetElement(parent, "oneTouchButtons", ref offset);
			while (element!="")
			{
				OneTouchButton object_OneTouchButton = new OneTouchButton();
				object_OneTouchButton.DeserializeProperties(element);
				tempList.Add(object_OneTouchButton);
			    element = GetElement(parent, "oneTouchButtons", ref offset);
			}
			if (tempList.Count > 0)
			{
				list = new OneTouchButton[tempList.Count];
				for (int p = 0 ; p < tempList.Count ; p++)
				{
					list[p] = (OneTouchButton)tempList[p];
				}
			}
		}

	}

	/// <summary>
	/// Acknowledgement with no fields of its own; equality is the type check plus base.Equals.
	/// </summary>
	public class SetOneTouchButtonListResponse : BaseResponse
	{  


		#region comparison operators
		public static bool operator == (SetOneTouchButtonListResponse lhs, SetOneTouchButtonListResponse rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (SetOneTouchButtonListResponse lhs, SetOneTouchButtonListResponse rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as SetOneTouchButtonListResponse == (SetOneTouchButtonListResponse) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				SetOneTouchButtonListResponse e = (SetOneTouchButtonListResponse)obj;
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

	}

	/// <summary>
	/// Asks for a single button by its identifier.
	/// </summary>
	public class GetOneTouchButtonRequest : BaseRequest
	{  
		public int buttonId;

		#region comparison operators
		public static bool operator == (GetOneTouchButtonRequest lhs, GetOneTouchButtonRequest rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (GetOneTouchButtonRequest lhs, GetOneTouchButtonRequest rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as GetOneTouchButtonRequest == (GetOneTouchButtonRequest) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				GetOneTouchButtonRequest e = (GetOneTouchButtonRequest)obj;
				// The identifier is the only field compared after the base comparison.
				if (e.buttonId != buttonId) return false ;
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// The integer is written as the text of a "buttonId" element and read back by
			// GetElementAsInt in DeserializeProperties.
			xmlWriter.WriteElementString("buttonId", System.Convert.ToString(buttonId)); 
		}
		
		public override void DeserializeProperties(string sXML)
		{
			buttonId = GetElementAsInt(sXML, "buttonId") ;
		}

	}

	/// <summary>
	/// Returns one button wrapped in a "oneTouchButton" element.
	/// </summary>
	public class GetOneTouchButtonResponse : BaseResponse
	{  
		public OneTouchButton oneTouchButton;

		#region comparison operators
		public static bool operator == (GetOneTouchButtonResponse lhs, GetOneTouchButtonResponse rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (GetOneTouchButtonResponse lhs, GetOneTouchButtonResponse rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as GetOneTouchButtonResponse == (GetOneTouchButtonResponse) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				GetOneTouchButtonResponse e = (GetOneTouchButtonResponse)obj;
				// Goes through OneTouchButton's overloaded operator, so two null buttons are equal
				// and non-null ones are compared by field values.
				if (e.oneTouchButton != oneTouchButton) return false ;
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// With no button, no element is written, and the reader then leaves the field
			// unassigned.
			if (oneTouchButton != null)
			{
				xmlWriter.WriteStartElement(null, "oneTouchButton", null); 
				oneTouchButton.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement(); 
			}
		}
		
		public override void DeserializeProperties(string sXML)
		{
			string element = GetElement(sXML, "oneTouchButton");
			// A new OneTouchButton is created only when the wrapper element yields non-empty
			// content; otherwise the field keeps its previous value.
			if (element != "")
			{
				oneTouchButton = new OneTouchButton();
				oneTouchButton.DeserializeProperties(element);
			}
		}

	}

	/// <summary>
	/// Carries a complete button to be added, using the same "oneTouchButton" wrapper as
	/// GetOneTouchButtonResponse.
	/// </summary>
	public class AddOneTouchButtonRequest : BaseRequest
	{  
		public OneTouchButton oneTouchButton;

		#region comparison operators
		public static bool operator == (AddOneTouchButtonRequest lhs, AddOneTouchButtonRequest rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (AddOneTouchButtonRequest lhs, AddOneTouchButtonRequest rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as AddOneTouchButtonRequest == (AddOneTouchButtonRequest) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				AddOneTouchButtonRequest e = (AddOneTouchButtonRequest)obj;
				// Button comparison is by field values through the overloaded operator, not by
				// reference.
				if (e.oneTouchButton != oneTouchButton) return false ;
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (oneTouchButton != null)
			{
				xmlWriter.WriteStartElement(null, "oneTouchButton", null); 
				oneTouchButton.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement(); 
			}
		}
		
		public override void DeserializeProperties(string sXML)
		{
			string element = GetElement(sXML, "oneTouchButton");
			if (element != "")
			{
				oneTouchButton = new OneTouchButton();
				oneTouchButton.DeserializeProperties(element);
			}
		}

	}

	/// <summary>
	/// Returns a button identifier as a single "buttonId" element.
	/// </summary>
	public class AddOneTouchButtonResponse : BaseResponse
	{  
		public int buttonId;

		#region comparison operators
		public static bool operator == (AddOneTouchButtonResponse lhs, AddOneTouchButtonResponse rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (AddOneTouchButtonResponse lhs, AddOneTouchButtonResponse rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as AddOneTouchButtonResponse == (AddOneTouchButtonResponse) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				AddOneTouchButtonResponse e = (AddOneTouchButtonResponse)obj;
				if (e.buttonId != buttonId) return false ;
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("buttonId", System.Convert.ToString(buttonId)); 
		}
		
		public override void DeserializeProperties(string sXML)
		{
			buttonId = GetElementAsInt(sXML, "buttonId") ;
		}

	}

	/// <summary>
	/// Carries a complete button to be changed; serialization and equality follow
	/// AddOneTouchButtonRequest.
	/// </summary>
	public class ChangeOneTouchButtonRequest : BaseRequest
	{  
		public OneTouchButton oneTouchButton;

		#region comparison operators
		public static bool operator == (ChangeOneTouchButtonRequest lhs, ChangeOneTouchButtonRequest rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (ChangeOneTouchButtonRequest lhs, ChangeOneTouchButtonRequest rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as ChangeOneTouchButtonRequest == (ChangeOneTouchButtonRequest) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				ChangeOneTouchButtonRequest e = (ChangeOneTouchButtonRequest)obj;
				if (e.oneTouchButton != oneTouchButton) return false ;
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (oneTouchButton != null)
			{
				xmlWriter.WriteStartElement(null, "oneTouchButton", null); 
				oneTouchButton.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement(); 
			}
		}
		
		public override void DeserializeProperties(string sXML)
		{
			string element = GetElement(sXML, "oneTouchButton");
			if (element != "")
			{
				oneTouchButton = new OneTouchButton();
				oneTouchButton.DeserializeProperties(element);
			}
		}

	}

	/// <summary>
	/// Acknowledgement with no fields of its own.
	/// </summary>
	public class ChangeOneTouchButtonResponse : BaseResponse
	{  


		#region comparison operators
		public static bool operator == (ChangeOneTouchButtonResponse lhs, ChangeOneTouchButtonResponse rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (ChangeOneTouchButtonResponse lhs, ChangeOneTouchButtonResponse rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as ChangeOneTouchButtonResponse == (ChangeOneTouchButtonResponse) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				ChangeOneTouchButtonResponse e = (ChangeOneTouchButtonResponse)obj;
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

	}

	/// <summary>
	/// Message derived from BaseMessage rather than BaseResponse, carrying a button array under the
	/// parent element "updatedOneTouchList".
	/// </summary>
	public class OneTouchButtonListUpdatedEvent : BaseMessage
	{  
		public OneTouchButton[] updatedOneTouchList;

		#region comparison operators
		public static bool operator == (OneTouchButtonListUpdatedEvent lhs, OneTouchButtonListUpdatedEvent rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (OneTouchButtonListUpdatedEvent lhs, OneTouchButtonListUpdatedEvent rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as OneTouchButtonListUpdatedEvent == (OneTouchButtonListUpdatedEvent) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				OneTouchButtonListUpdatedEvent e = (OneTouchButtonListUpdatedEvent)obj;
				// Null-versus-non-null, length and element checks follow the same rules as the
				// list responses.
				if (updatedOneTouchList == null && e.updatedOneTouchList != null ||
					updatedOneTouchList != null && e.updatedOneTouchList == null)
				{
					return false;
				}
				else if (updatedOneTouchList != null && e.updatedOneTouchList != null)
				{
					if (updatedOneTouchList.Length != e.updatedOneTouchList.Length)  return false;
					for(int x=0;x < updatedOneTouchList.Length; x++)            {
						if (updatedOneTouchList[x] != e.updatedOneTouchList[x])  return false;
					}
				}
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (updatedOneTouchList != null)
			{
				// Only the parent element name differs from the list messages; each child is still
				// named "oneTouchButtons".
				xmlWriter.WriteStartElement(null, "updatedOneTouchList", null); 
				foreach (OneTouchButton e in updatedOneTouchList)
				{
					// Null entries are dropped from the output, so the received array can be
					// shorter than the sent one.
					if (e==null)continue;
						xmlWriter.WriteStartElement(null, "oneTouchButtons", null); 
						e.SerializeProperties(xmlWriter);
						xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement(); 
			}
		}
		
		public override void DeserializeProperties(string sXML)
		{
			int offset;
			string element="";
			ArrayList tempList = new ArrayList();
			offset=0;
			tempList.Clear();
			// Must use the same parent name as SerializeProperties, or no children are found and
			// the field stays unassigned.
			string parent = GetElement(sXML, "updatedOneTouchList");
		    element = GetElement(parent, "oneTouchButtons", ref offset);
			while (element!="")
			{
				OneTouchButton object_OneTouchButton = new OneTouchButton();
				object_OneTouchButton.DeserializeProperties(element);
				tempList.Add(object_OneTouchButton);
			    element = GetElement(parent, "oneTouchButtons", ref offset);
			}
			if (tempList.Count > 0)
			{
				updatedOneTouchList = new OneTouchButton[tempList.Count];
				for (int p = 0 ; p < tempList.Count ; p++)
				{
					updatedOneTouchList[p] = (OneTouchButton)tempList[p];
				}
			}
		}

	}

	/// <summary>
	/// One button record, serialized as five flat child elements and nested by every message in
	/// this file.
	/// </summary>
	public class OneTouchButton : XMLObject
	{  
		public int buttonId;
		public int buttonLocation;
		public string address;
		public string label;
		/// <summary>
		/// Written through WriteBoolElement and read through GetElementAsBool, so both sides use
		/// the base type's boolean text form.
		/// </summary>
		public bool readOnly;

		#region comparison operators
		public static bool operator == (OneTouchButton lhs, OneTouchButton rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (OneTouchButton lhs, OneTouchButton rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as OneTouchButton == (OneTouchButton) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				OneTouchButton e = (OneTouchButton)obj;
				// All five fields must match after base.Equals for two buttons to be equal.
				if (e.buttonId != buttonId) return false ;
				if (e.buttonLocation != buttonLocation) return false ;
				// String != compares contents, so equal text in different instances matches, while
				// null and an empty string do not.
				if (e.address != address) return false ;
				if (e.label != label) return false ;
				if (e.readOnly != readOnly) return false ;
			return true;
			}
		}
		#endregion

		#region getHashCode
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		#endregion

		/// <summary>
		/// Element order is buttonId, buttonLocation, address, label, readOnly; the two integers
		/// are written as decimal text via Convert.ToString.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("buttonId", System.Convert.ToString(buttonId)); 
			xmlWriter.WriteElementString("buttonLocation", System.Convert.ToString(buttonLocation)); 
			xmlWriter.WriteElementString("address", address);
			xmlWriter.WriteElementString("label", label);
			WriteBoolElement(xmlWriter, "readOnly", readOnly);
		}
		
		/// <summary>
		/// Each field is looked up by its element name in sXML and converted by the matching typed
		/// helper.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			buttonId = GetElementAsInt(sXML, "buttonId") ;
			buttonLocation = GetElementAsInt(sXML, "buttonLocation") ;
			address = GetElement(sXML, "address") ;
			label = GetElement(sXML, "label") ;
			readOnly = GetElementAsBool(sXML, "readOnly") ;
		}

	}

}
