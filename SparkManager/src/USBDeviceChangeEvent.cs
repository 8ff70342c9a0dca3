/*
 * Carries a list of media types and a change type, compares them by value and converts them to and
 * from XML. Equals compares the media-type arrays element by element in order and then the change
 * type. SerializeProperties writes one mediaTypesChanged element per entry, and
 * DeserializeProperties collects them back with a cursor-driven loop before reading typeOfChange.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	public class USBDeviceChangeEvent :  BaseMessage
	{	                                                        
		public MediaType.TYPE[] mediaTypesChanged;
		public USBDeviceChange.TYPE typeOfChange;

		#region public static bool operator ==(USBDeviceChangeEvent lhs, USBDeviceChangeEvent rhs)
		public static bool operator ==(USBDeviceChangeEvent lhs, USBDeviceChangeEvent rhs) 
		{
			// If both are null, return true.
			if (((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
		
			// new operator 
			return lhs.Equals(rhs);
		}
		#endregion
	
		#region public static bool operator !=(USBDeviceChangeEvent lhs, USBDeviceChangeEvent rhs) 
		public static bool operator !=(USBDeviceChangeEvent lhs, USBDeviceChangeEvent rhs) 
		{
			return !(lhs == rhs);
		}
		#endregion
		
		#region public override bool Equals(object obj)
		public override bool Equals(object obj) 
		{ 
			if ((obj as USBDeviceChangeEvent) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				// A null array equals only another null array; two arrays must have the same
				// length and the same entry at each index, so [a, b] and [b, a] are unequal.
				USBDeviceChangeEvent rhsObj = (USBDeviceChangeEvent)obj;
				/* check for nulls */
				if(  ((mediaTypesChanged == null) && (rhsObj.mediaTypesChanged != null)) ||
					 ((mediaTypesChanged != null) && (rhsObj.mediaTypesChanged == null))    )
				{
					return false;
				}
				if( (mediaTypesChanged != null) && (rhsObj.mediaTypesChanged != null) )
				{
					if(mediaTypesChanged.Length != rhsObj.mediaTypesChanged.Length)
						return false;

					for(int i=0;i<mediaTypesChanged.Length;i++)
					{
						if(mediaTypesChanged[i] != rhsObj.mediaTypesChanged[i])
							return false;
					}
				}
			
				/* check each attribute */
				if( typeOfChange != rhsObj.typeOfChange )
					return false;

				return true;
			}
		}
		#endregion

		public override int GetHashCode() { return base.GetHashCode(); }

		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			// loop for all mediatypes
			if(mediaTypesChanged != null)
            {
				// Each entry becomes its own sibling element with the same name, so two media
				// types produce two mediaTypesChanged elements, while a null array writes none.
				foreach(MediaType.TYPE mt in mediaTypesChanged)
					xmlWriter.WriteElementString("mediaTypesChanged",MediaType.GetNameFromType(mt));
			}
			xmlWriter.WriteElementString("typeOfChange",USBDeviceChange.GetNameFromType(typeOfChange));
		}
		public override void DeserializeProperties(string sXML)
		{
			int iBegin=0;
			string element="";
			ArrayList temparray = new ArrayList() ;

			// deserialize array of media based setting
			iBegin = 0;
			temparray.Clear();
			// iBegin is passed by reference and carried between calls so each call resumes after
			// the previous match; the loop ends at the first empty result.
			element = GetElement(sXML, "mediaTypesChanged", ref iBegin);
			while ( element != "" )
			{
				MediaType.TYPE newmt = MediaType.TYPE.UNDEFINED;
				newmt = MediaType.GetTypeFromName(element);
				temparray.Add(newmt);
				element = GetElement(sXML, "mediaTypesChanged", ref iBegin);
			}
			// With no entries found the array is not assigned, so it stays null on a new object,
			// which Equals treats as different from any non-null array, even an empty one.
			if(temparray.Count >0)
			{
				mediaTypesChanged = new MediaType.TYPE[temparray.Count];
				for ( int i = 0; i < temparray.Count; i++ )
				{
					mediaTypesChanged[i] = (MediaType.TYPE)temparray[i];
				}
			}

			// get the type of change
			typeOfChange = USBDeviceChange.GetTypeFromName(GetElement(sXML, "typeOfChange"));
		}
	}
}
