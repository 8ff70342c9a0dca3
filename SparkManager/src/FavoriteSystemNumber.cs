/*
 * Holds two classes. BusyIndicator is a button location with extension and state strings.
 * FavoriteSystemNumber combines an optional OneTouchButton and an optional BusyIndicator. Both
 * follow the same pattern: null-aware == and != operators delegating to Equals, a base-first field
 * comparison, a hash taken from the base, and matching serialize and deserialize methods.
 * FavoriteSystemNumber writes each non-null part inside a wrapper element and hands the writer to
 * that part, so the BusyIndicator elements end up nested under busyIndicator.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class BusyIndicator: XMLObject
	{
   	/// <summary>
   	/// Object casts keep the null checks from re-entering this operator; null equals only null.
   	/// </summary>
   	public static bool operator == (BusyIndicator lhs, BusyIndicator rhs)
   	{
     	if ( ((object)lhs == null) && ((object)rhs == null)) 
     	{ 
       	return true; 
     	}
     	else if (((object)lhs == null) || ((object)rhs == null)) 
     	{ 
       	return false; 
     	}
     	return lhs.Equals(rhs);
   	}
    
   	public static bool operator != (BusyIndicator lhs, BusyIndicator rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is BusyIndicator)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	BusyIndicator rhs = (BusyIndicator) obj;
		if (this.buttonLocation != rhs.buttonLocation) return false;  
		if (this.extension != rhs.extension) return false;  
		if (this.state != rhs.state) return false;  
     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public int buttonLocation;
		public string extension;
		public string state;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			// buttonLocation is converted to text with Convert.ToString and read back with
			// GetElementAsInt; the two strings are written as given.
			xmlWriter.WriteElementString("buttonLocation", Convert.ToString(this.buttonLocation));
			xmlWriter.WriteElementString("extension", this.extension);
			xmlWriter.WriteElementString("state", this.state);
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			buttonLocation = GetElementAsInt(sXML, "buttonLocation");
			extension = GetElement(sXML, "extension"); ;
			state = GetElement(sXML, "state"); ;
		}
	}

	// FAVORITESYSTEMNUMBER
	public class FavoriteSystemNumber: XMLObject
	{
   	public static bool operator == (FavoriteSystemNumber lhs, FavoriteSystemNumber rhs)
   	{
     	if ( ((object)lhs == null) && ((object)rhs == null)) 
     	{ 
       	return true; 
     	}
     	else if (((object)lhs == null) || ((object)rhs == null)) 
     	{ 
       	return false; 
     	}
     	return lhs.Equals(rhs);
   	}
    
   	public static bool operator != (FavoriteSystemNumber lhs, FavoriteSystemNumber rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is FavoriteSystemNumber)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	FavoriteSystemNumber rhs = (FavoriteSystemNumber) obj;
     	if (this.oneTouchButton != rhs.oneTouchButton) return false;  
     	// BusyIndicator's overloaded != applies here, so two indicators match when location,
     	// extension and state all match.
     	if (this.busyIndicator != rhs.busyIndicator) return false;  

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public OneTouchButton oneTouchButton;
		public BusyIndicator busyIndicator;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			// A system number with both parts null writes no elements, and reading it back leaves
			// both fields as they were.
			if (this.oneTouchButton != null)
			{
				xmlWriter.WriteStartElement( null, "oneTouchButton", null ); 
				this.oneTouchButton.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.busyIndicator != null)
			{
				xmlWriter.WriteStartElement( null, "busyIndicator", null ); 
				this.busyIndicator.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			string sSubXML;

			sSubXML = GetElement(sXML, "oneTouchButton");
			// A part is built only when its wrapper yields text; the new object's own
			// DeserializeProperties then reads the inner XML.
			if (sSubXML != "")
			{
				oneTouchButton = new OneTouchButton();
				oneTouchButton.DeserializeProperties(sSubXML);
			}

			sSubXML = GetElement(sXML, "busyIndicator");
			if (sSubXML != "")
			{
				busyIndicator = new BusyIndicator();
				busyIndicator.DeserializeProperties(sSubXML);
			}
		}
	}
}
