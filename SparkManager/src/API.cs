using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{		
	// ************************************
	/// \class GetAudioDevicesResponse
	/// 
	/// \brief Response to the GetAudioDevicesRequest message.
	/// 
	public 	class GetAudioDevicesResponse 
		: BaseResponse
	{
		/// <summary>
		/// A new instance has all three lists null and all flags false until they are set or
		/// deserialized.
		/// </summary>
		public GetAudioDevicesResponse()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(GetAudioDevicesResponse lhs, GetAudioDevicesResponse rhs)
		{ // if both are null,
		  // The casts to object force a reference comparison with null. Using == on the typed
		  // operands here would call this operator again and recurse without end.
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(GetAudioDevicesResponse lhs, GetAudioDevicesResponse rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			// The as cast gives null for a null argument or one of another type. Comparing that
			// with null goes through this class's operator ==, which tests nulls by reference and
			// so does not call back into Equals.
			if (obj as GetAudioDevicesResponse == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			GetAudioDevicesResponse objResponse 
			  = (GetAudioDevicesResponse)obj;				

			// Check for null List:
			if ((playbackList == null && objResponse.playbackList != null) || 
                (playbackList != null && objResponse.playbackList == null))
			{
			  return false;
			}

			if (playbackList != null && objResponse.playbackList != null)
			{
			  // Check for the same number of elements:
			  if (playbackList.Length != objResponse.playbackList.Length)
			  {
			    return false;
			  }

			  // Check for the same elements:
			  for (int i=0; i<playbackList.Length; i++)
			  {                  
		        if (playbackList[i] != objResponse.playbackList[i])
		        {
		          return false;
		        }
			  }
			}
			// Check for null List:
			if ((ringerList == null && objResponse.ringerList != null) || 
                (ringerList != null && objResponse.ringerList == null))
			{
			  return false;
			}

			if (ringerList != null && objResponse.ringerList != null)
			{
			  // Check for the same number of elements:
			  if (ringerList.Length != objResponse.ringerList.Length)
			  {
			    return false;
			  }

			  // Check for the same elements:
			  for (int i=0; i<ringerList.Length; i++)
			  {                  
		        if (ringerList[i] != objResponse.ringerList[i])
		        {
		          return false;
		        }
			  }
			}
			// Check for null List:
			if ((microphoneList == null && objResponse.microphoneList != null) || 
                (microphoneList != null && objResponse.microphoneList == null))
			{
			  return false;
			}

			if (microphoneList != null && objResponse.microphoneList != null)
			{
			  // Check for the same number of elements:
			  if (microphoneList.Length != objResponse.microphoneList.Length)
			  {
			    return false;
			  }

			  // Check for the same elements:
			  for (int i=0; i<microphoneList.Length; i++)
			  {                  
		        if (microphoneList[i] != objResponse.microphoneList[i])
		        {
		          return false;
		        }
			  }
			}
			// Equals compares each value and also its Specified flag, so an unspecified false and
			// a specified false are not equal.
			if (this.enableRingerDevice != objResponse.enableRingerDevice)
			{
				return false;
			}

			if (this.enableRingerDeviceSpecified != objResponse.enableRingerDeviceSpecified)
			{
				return false;
			}

			if (this.enableRingViaSecondDevice != objResponse.enableRingViaSecondDevice)
			{
				return false;
			}

			if (this.enableRingViaSecondDeviceSpecified != objResponse.enableRingViaSecondDeviceSpecified)
			{
				return false;
			}
        				
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			// Only the base class hash is returned; the lists and flags compared in Equals are not
			// hashed here.
			return base.GetHashCode();
		}		

		/// <overloaded />
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{					
			// A null list writes nothing at all, while a non-null empty list still writes an empty
			// playbackList element.
			if (playbackList != null)
			{	// Begin list item XML element:
				xmlWriter.WriteStartElement(null,"playbackList",null);
			
				// This is a second reference to the same array, not a copy.
				DeviceStatus[] playbackListArray = playbackList;

                foreach (DeviceStatus listItem in playbackListArray)
                {
			       // Null entries are skipped, so a round trip shortens the array and shifts later
			       // devices down. For example, {a, null, b} comes back as {a, b}, which Equals
			       // then treats as different from the original.
			       if (listItem == null)
                   { // Nothing to serialize.
                        continue;
                   }

                   // Begin device list item XML element:
                   xmlWriter.WriteStartElement(null,"device",null);
                   listItem.SerializeProperties(xmlWriter);

			       // End device list item XML element:
				   xmlWriter.WriteEndElement();
		        }

                // End list item XML element:
				xmlWriter.WriteEndElement();
			}

			if (ringerList != null)
			{	// Begin list item XML element:
				xmlWriter.WriteStartElement(null,"ringerList",null);
			
				DeviceStatus[] ringerListArray = ringerList;

                foreach (DeviceStatus listItem in ringerListArray)
                {
			       if (listItem == null)
                   { // Nothing to serialize.
                        continue;
                   }

                   // Begin device list item XML element:
                   xmlWriter.WriteStartElement(null,"device",null);
                   listItem.SerializeProperties(xmlWriter);

			       // End device list item XML element:
				   xmlWriter.WriteEndElement();
		        }

                // End list item XML element:
				xmlWriter.WriteEndElement();
			}

			if (microphoneList != null)
			{	// Begin list item XML element:
				xmlWriter.WriteStartElement(null,"microphoneList",null);
			
				DeviceStatus[] microphoneListArray = microphoneList;

                foreach (DeviceStatus listItem in microphoneListArray)
                {
			       if (listItem == null)
                   { // Nothing to serialize.
                        continue;
                   }

                   // Begin device list item XML element:
                   xmlWriter.WriteStartElement(null,"device",null);
                   listItem.SerializeProperties(xmlWriter);

			       // End device list item XML element:
				   xmlWriter.WriteEndElement();
		        }

                // End list item XML element:
				xmlWriter.WriteEndElement();
			}
			// The bool is written only when its Specified flag is set. A false value with the flag
			// clear therefore looks on the wire exactly like no value at all.
			if (enableRingerDeviceSpecified)
			{
				WriteBoolElement(xmlWriter,"enableRingerDevice",this.enableRingerDevice);
			}

			if (enableRingViaSecondDeviceSpecified)
			{
				WriteBoolElement(xmlWriter,"enableRingViaSecondDevice",this.enableRingViaSecondDevice);
			}
		}

		/// <overloaded />
		public override void DeserializeProperties(string sXML)
		{
			// Set the current location and target string:
			int startingPoint = 0;
			string innerText = "";
	        // One temporary list and one position serve all three device lists. Each list must
	        // start with the list cleared and startingPoint reset to 0, or devices from the
	        // previous list would carry into the next one and the scan would begin partway through
	        // the text.
	        ArrayList tempList = new ArrayList();			

			// Get playbackList values:
            startingPoint = 0;
            tempList.Clear();

			// Get the 'items' element:
			string itemsText = GetElement(sXML,"playbackList");

			// Get the first device from initial items XML:
			innerText = GetElement(itemsText,"device",ref startingPoint);

			// The scan ends at the first call that returns an empty string, so any device after
			// that point is ignored. startingPoint carries the position forward, so each call
			// returns the next device element in turn.
			while (innerText != "")
			{	// Create a new list item:
				DeviceStatus tempItem = new DeviceStatus();

				// Deserialize into the object:
				tempItem.DeserializeProperties(innerText);

				// Add the object to the temp list:
				tempList.Add(tempItem);

				// Get the second device from items XML:
				innerText = GetElement(itemsText,"device",ref startingPoint);
			} 
            
            // An absent or empty playbackList element leaves the field as it was instead of
            // setting it to null or to an empty array. On a reused instance the previous list
            // survives, and an empty array that was serialized comes back as whatever the field
            // already held.
            if (tempList.Count > 0)
			{
				// Add the items to the object variable:
				playbackList = new DeviceStatus[tempList.Count];				

				for (int nLoop=0; nLoop<tempList.Count; nLoop++)
				{
					// The cast cannot fail, because only DeviceStatus objects were added to
					// tempList above.
					playbackList[nLoop] = (DeviceStatus) tempList[nLoop];
				}
			}
			// Get ringerList values:
            startingPoint = 0;
            // The position and temporary list are reset so the ringer scan starts fresh in its own
            // element's text.
            tempList.Clear();

			// Get the 'items' element:
			string itemsText1 = GetElement(sXML,"ringerList");

			// Get the first device from initial items XML:
			innerText = GetElement(itemsText1,"device",ref startingPoint);

			while (innerText != "")
			{	// Create a new list item:
				DeviceStatus tempItem = new DeviceStatus();

				// Deserialize into the object:
				tempItem.DeserializeProperties(innerText);

				// Add the object to the temp list:
				tempList.Add(tempItem);

				// Get the second device from items XML:
				innerText = GetElement(itemsText1,"device",ref startingPoint);
			} 
            
            if (tempList.Count > 0)
			{
				// Add the items to the object variable:
				ringerList = new DeviceStatus[tempList.Count];				

				for (int nLoop=0; nLoop<tempList.Count; nLoop++)
				{
					ringerList[nLoop] = (DeviceStatus) tempList[nLoop];
				}
			}
			// Get microphoneList values:
            startingPoint = 0;
            // The position and temporary list are reset so the microphone scan starts fresh in its
            // own element's text.
            tempList.Clear();

			// Get the 'items' element:
			string itemsText2 = GetElement(sXML,"microphoneList");

			// Get the first device from initial items XML:
			innerText = GetElement(itemsText2,"device",ref startingPoint);

			while (innerText != "")
			{	// Create a new list item:
				DeviceStatus tempItem = new DeviceStatus();

				// Deserialize into the object:
				tempItem.DeserializeProperties(innerText);

				// Add the object to the temp list:
				tempList.Add(tempItem);

				// Get the second device from items XML:
				innerText = GetElement(itemsText2,"device",ref startingPoint);
			} 
            
            if (tempList.Count > 0)
			{
				// Add the items to the object variable:
				microphoneList = new DeviceStatus[tempList.Count];				

				for (int nLoop=0; nLoop<tempList.Count; nLoop++)
				{
					microphoneList[nLoop] = (DeviceStatus) tempList[nLoop];
				}
			}
			// One specified variable is reused for both flags, and each Specified field is copied
			// right after its own call. Reading the second value before copying the first flag
			// would overwrite that first flag.
			bool specified = false;
			this.enableRingerDevice = GetElementAsBool(sXML,"enableRingerDevice",ref specified);
			this.enableRingerDeviceSpecified = specified;
			this.enableRingViaSecondDevice = GetElementAsBool(sXML,"enableRingViaSecondDevice",ref specified);
			this.enableRingViaSecondDeviceSpecified = specified;
        }
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
		
		public DeviceStatus[] playbackList;

		public DeviceStatus[] ringerList;

		public DeviceStatus[] microphoneList;

		public bool enableRingerDevice;

		/// <summary>
		/// When false, enableRingerDevice is neither written by SerializeProperties nor treated as
		/// present.
		/// </summary>
		public bool enableRingerDeviceSpecified;

		public bool enableRingViaSecondDevice;

		/// <summary>
		/// When false, enableRingViaSecondDevice is neither written by SerializeProperties nor
		/// treated as present.
		/// </summary>
		public bool enableRingViaSecondDeviceSpecified;
	}// GetAudioDevicesResponse class

	// ************************************
	/// \class SetAudioDevicesRequest
	/// 
	/// 
	public 	class SetAudioDevicesRequest
		: BaseRequest
	{
		public SetAudioDevicesRequest()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(SetAudioDevicesRequest lhs, SetAudioDevicesRequest rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(SetAudioDevicesRequest lhs, SetAudioDevicesRequest rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as SetAudioDevicesRequest == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			SetAudioDevicesRequest objRequest 
			  = (SetAudioDevicesRequest)obj;				

			// Strings are compared by value with string ==, and a null never equals a non-null
			// value.
			if (this.playbackDevice != objRequest.playbackDevice)
			{
				return false;
			}

			if (this.playbackDeviceGUID != objRequest.playbackDeviceGUID)
			{
				return false;
			}

			if (this.ringerDevice != objRequest.ringerDevice)
			{
				return false;
			}

			if (this.ringerDeviceGUID != objRequest.ringerDeviceGUID)
			{
				return false;
			}

			if (this.recordDevice != objRequest.recordDevice)
			{
				return false;
			}

			if (this.recordDeviceGUID != objRequest.recordDeviceGUID)
			{
				return false;
			}

			if (this.enableRingerDevice != objRequest.enableRingerDevice)
			{
				return false;
			}

			if (this.enableRingerDeviceSpecified != objRequest.enableRingerDeviceSpecified)
			{
				return false;
			}

			if (this.enableRingViaSecondDevice != objRequest.enableRingViaSecondDevice)
			{
				return false;
			}

			if (this.enableRingViaSecondDeviceSpecified != objRequest.enableRingViaSecondDeviceSpecified)
			{
				return false;
			}

			if (this.save != objRequest.save)
			{
				return false;
			}

			if (this.saveSpecified != objRequest.saveSpecified)
			{
				return false;
			}
        				
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		

		/// <overloaded />
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{					
			// Null strings are left out of the XML. Equals uses string ==, so a null field and an
			// empty field compare unequal.
			if (this.playbackDevice != null)
			{
				xmlWriter.WriteElementString("playbackDevice",this.playbackDevice);
			}


			if (this.playbackDeviceGUID != null)
			{
				xmlWriter.WriteElementString("playbackDeviceGUID",this.playbackDeviceGUID);
			}


			if (this.ringerDevice != null)
			{
				xmlWriter.WriteElementString("ringerDevice",this.ringerDevice);
			}


			if (this.ringerDeviceGUID != null)
			{
				xmlWriter.WriteElementString("ringerDeviceGUID",this.ringerDeviceGUID);
			}


			if (this.recordDevice != null)
			{
				xmlWriter.WriteElementString("recordDevice",this.recordDevice);
			}


			if (this.recordDeviceGUID != null)
			{
				xmlWriter.WriteElementString("recordDeviceGUID",this.recordDeviceGUID);
			}

			// The three bools follow the same rule as in GetAudioDevicesResponse: each is written
			// only when its Specified flag is set.
			if (this.enableRingerDeviceSpecified)
			{
				WriteBoolElement(xmlWriter,"enableRingerDevice",this.enableRingerDevice);
			}

			if (this.enableRingViaSecondDeviceSpecified)
			{
				WriteBoolElement(xmlWriter,"enableRingViaSecondDevice",this.enableRingViaSecondDevice);
			}

			if (this.saveSpecified)
			{
				WriteBoolElement(xmlWriter,"save",this.save);
			}
		}

		/// <overloaded />
		public override void DeserializeProperties(string sXML)
		{	
			// Every string field is overwritten from sXML, even when its element is missing, and
			// takes whatever GetElement returns for it. The list fields in GetAudioDevicesResponse
			// are kept instead when their element is missing.
			bool specified = false;
			this.playbackDevice = GetElement(sXML,"playbackDevice");
			this.playbackDeviceGUID = GetElement(sXML,"playbackDeviceGUID");
			this.ringerDevice = GetElement(sXML,"ringerDevice");
			this.ringerDeviceGUID = GetElement(sXML,"ringerDeviceGUID");
			this.recordDevice = GetElement(sXML,"recordDevice");
			this.recordDeviceGUID = GetElement(sXML,"recordDeviceGUID");
			this.enableRingerDevice = GetElementAsBool(sXML,"enableRingerDevice",ref specified);
			this.enableRingerDeviceSpecified = specified;
			this.enableRingViaSecondDevice = GetElementAsBool(sXML,"enableRingViaSecondDevice",ref specified);
			this.enableRingViaSecondDeviceSpecified = specified;
			// save is read after the two ringer flags, so specified now holds only the save flag,
			// which is copied next.
			this.save = GetElementAsBool(sXML,"save",ref specified);
			this.saveSpecified = specified;
		}
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties

		/// \property Default playback device GUID.
		/// (Required)  Should be a full GUID in the form "{12345678-1234-1234-1234-123456789012}"
		public string playbackDevice;

		/// \property Playback device GUID.
		/// (Optional) GUID as supplied by GetAudioDevicesResponse. Format example "{0.0.0.00000000}.{26fee85e-1a9b-41d4-a852-925aebc103e7}"
		public string playbackDeviceGUID;

		/// \property Ringer device GUID.
		/// (Optional) GUID as supplied by GetAudioDevicesResponse. Format example "{0.0.0.00000000}.{26fee85e-1a9b-41d4-a852-925aebc103e7}"
		public string ringerDevice;

		/// \property Ringer device GUID.
		/// (Optional) GUID as supplied by GetAudioDevicesResponse. Format example "{0.0.0.00000000}.{26fee85e-1a9b-41d4-a852-925aebc103e7}"
		public string ringerDeviceGUID;

		/// \property Microphone device GUID.
		/// (Required)  Should be le GUID in the form "{12345678-1234-1234-1234-123456789012}"
		public string recordDevice;

		/// \property Microphone device GUID.
		/// (Optional) GUID as supplied by GetAudioDevicesResponse. Format example "{0.0.0.00000000}.{26fee85e-1a9b-41d4-a852-925aebc103e7}"
		public string recordDeviceGUID;

		/// \property Whether ringer device should also be used.
		public bool enableRingerDevice;

		/// \property Whether ringer device should also be used.
		public bool enableRingerDeviceSpecified;

		/// \property Whether the second device in a ringer device pair should  also be  used to ring.
		public bool enableRingViaSecondDevice;

		/// \property Whether the second device in a ringer device pair should  also be  used to ring.
		public bool enableRingViaSecondDeviceSpecified;

		/// \property Whether the settings are saved for future sessions.
		public bool save;

		/// \property Whether the settings are saved for future sessions.
		public bool saveSpecified;
	}// SetAudioDevicesRequest class

	// ************************************
	/// \class SetAudioDevicesResponse
	///	
	public 	class SetAudioDevicesResponse
		: BaseResponse
	{
		public SetAudioDevicesResponse()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(SetAudioDevicesResponse lhs, SetAudioDevicesResponse rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(SetAudioDevicesResponse lhs, SetAudioDevicesResponse rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as SetAudioDevicesResponse == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			SetAudioDevicesResponse objResponse 
			  = (SetAudioDevicesResponse)obj;				

			// This response adds no fields, so equality rests on the base class alone.
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
	}// SetAudioDevicesResponse class

	// ************************************
	/// \class SetDefaultAudioDeviceRequest
	/// 
	/// 
	public 	class SetDefaultAudioDeviceRequest
		: BaseRequest
	{
		public SetDefaultAudioDeviceRequest()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(SetDefaultAudioDeviceRequest lhs, SetDefaultAudioDeviceRequest rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(SetDefaultAudioDeviceRequest lhs, SetDefaultAudioDeviceRequest rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as SetDefaultAudioDeviceRequest == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			SetDefaultAudioDeviceRequest objRequest 
			  = (SetDefaultAudioDeviceRequest)obj;				

			if (this.playbackDevice != objRequest.playbackDevice)
			{
				return false;
			}
        				
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		

		/// <overloaded />
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{					
			// playbackDevice is always written, even when it is null, unlike the optional strings
			// in SetAudioDevicesRequest.
			xmlWriter.WriteElementString("playbackDevice",this.playbackDevice);
		}

		/// <overloaded />
		public override void DeserializeProperties(string sXML)
		{	
			// The field is replaced by whatever GetElement returns, even when the element is
			// absent.
			this.playbackDevice = GetElement(sXML,"playbackDevice");
		}
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties

		/// \property Device UUID you want to set as the default device.
		/// (Required) GUID as supplied by GetAudioDevicesResponse. Format example "{0.0.0.00000000}.{26fee85e-1a9b-41d4-a852-925aebc103e7}"
		public string playbackDevice;
	}// SetDefaultAudioDeviceRequest class

	// ************************************
	/// \class SetDefaultAudioDeviceResponse
	///	
	public 	class SetDefaultAudioDeviceResponse
		: BaseResponse
	{
		public SetDefaultAudioDeviceResponse()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(SetDefaultAudioDeviceResponse lhs, SetDefaultAudioDeviceResponse rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(SetDefaultAudioDeviceResponse lhs, SetDefaultAudioDeviceResponse rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as SetDefaultAudioDeviceResponse == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			SetDefaultAudioDeviceResponse objResponse 
			  = (SetDefaultAudioDeviceResponse)obj;				

			if (this.playbackDevice != objResponse.playbackDevice)
			{
				return false;
			}
        				
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		

		/// <overloaded />
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{					
			// playbackDevice is always written, even when it is null.
			xmlWriter.WriteElementString("playbackDevice",this.playbackDevice);
		}

		/// <overloaded />
		public override void DeserializeProperties(string sXML)
		{	
			this.playbackDevice = GetElement(sXML,"playbackDevice");
		}
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties

		/// \property Device UUID that was set as default device.
		/// Format example "{0.0.0.00000000}.{26fee85e-1a9b-41d4-a852-925aebc103e7}"
		public string playbackDevice;
	}// SetDefaultAudioDeviceResponse class

	////////////////////////////////////////////////////////////////////////////

	/// \class SetAudioPreferenceListsRequest
	/// 
	/// 
	public 	class SetAudioPreferenceListsRequest
		: BaseRequest
	{
		public SetAudioPreferenceListsRequest()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(SetAudioPreferenceListsRequest lhs, SetAudioPreferenceListsRequest rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(SetAudioPreferenceListsRequest lhs, SetAudioPreferenceListsRequest rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as SetAudioPreferenceListsRequest == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			SetAudioPreferenceListsRequest objRequest 
			  = (SetAudioPreferenceListsRequest)obj;				

			// Check for null List:
			if ((playbackDevices == null && objRequest.playbackDevices != null) || 
                (playbackDevices != null && objRequest.playbackDevices == null))
			{
			  return false;
			}

			if (playbackDevices != null && objRequest.playbackDevices != null)
			{
			  // Check for the same number of elements:
			  if (playbackDevices.Length != objRequest.playbackDevices.Length)
			  {
			    return false;
			  }

			  // Check for the same elements:
			  for (int i=0; i<playbackDevices.Length; i++)
			  {                  
		        // Entries are compared in order with string ==, so the same names in a different
		        // order make two requests unequal.
		        if (playbackDevices[i] != objRequest.playbackDevices[i])
		        {
		          return false;
		        }
			  }
			}
			// Check for null List:
			if ((recordDevices == null && objRequest.recordDevices != null) || 
                (recordDevices != null && objRequest.recordDevices == null))
			{
			  return false;
			}

			if (recordDevices != null && objRequest.recordDevices != null)
			{
			  // Check for the same number of elements:
			  if (recordDevices.Length != objRequest.recordDevices.Length)
			  {
			    return false;
			  }

			  // Check for the same elements:
			  for (int i=0; i<recordDevices.Length; i++)
			  {                  
		        if (recordDevices[i] != objRequest.recordDevices[i])
		        {
		          return false;
		        }
			  }
			}
			// Check for null List:
			if ((ringerDevices == null && objRequest.ringerDevices != null) || 
                (ringerDevices != null && objRequest.ringerDevices == null))
			{
			  return false;
			}

			if (ringerDevices != null && objRequest.ringerDevices != null)
			{
			  // Check for the same number of elements:
			  if (ringerDevices.Length != objRequest.ringerDevices.Length)
			  {
			    return false;
			  }

			  // Check for the same elements:
			  for (int i=0; i<ringerDevices.Length; i++)
			  {                  
		        if (ringerDevices[i] != objRequest.ringerDevices[i])
		        {
		          return false;
		        }
			  }
			}        				
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		

		/// <overloaded />
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{					
			// A null recordDevices or ringerDevices array is skipped the same way as
			// playbackDevices, and no element is written for it.
			if (playbackDevices != null)
			{	
				string[] playbackDevicesArray = playbackDevices;

                // Each value becomes its own playbackDevices element with no enclosing list
                // element. Three names produce three sibling playbackDevices elements, and a null
                // or empty array writes nothing.
                foreach (string listValue in playbackDevicesArray)
                {			       
                   xmlWriter.WriteElementString("playbackDevices",listValue);
		        }
			}

			if (recordDevices != null)
			{	
				string[] recordDevicesArray = recordDevices;

                foreach (string listValue in recordDevicesArray)
                {			       
                   xmlWriter.WriteElementString("recordDevices",listValue);
		        }
			}

			if (ringerDevices != null)
			{	
				string[] ringerDevicesArray = ringerDevices;

                foreach (string listValue in ringerDevicesArray)
                {			       
                   xmlWriter.WriteElementString("ringerDevices",listValue);
		        }
			}
		}

		/// <overloaded />
		public override void DeserializeProperties(string sXML)
		{
			// Set the current location and target string:
			int startingPoint = 0;
			string innerText = "";
	        ArrayList tempList = new ArrayList();			

			// Get playbackDevices values:
            startingPoint = 0;
            tempList.Clear();

			// Get the first device from initial items XML:
			innerText = GetElement(sXML,"playbackDevices",ref startingPoint);

			// The values are read as repeated sibling elements straight from sXML, matching the
			// unwrapped layout SerializeProperties writes. The first empty result ends the scan.
			while (innerText != "")
			{	// Create a new list item:
				string tempItem = innerText;

				// Add the object to the temp list:
				tempList.Add(tempItem);

			    innerText = GetElement(sXML, "playbackDevices", ref startingPoint);
			} 
            
            // An absent list leaves playbackDevices as it was; it is not reset to null.
            if (tempList.Count > 0)
			{
				// Add the items to the object variable:
				playbackDevices = new string[tempList.Count];				

				for (int nLoop=0; nLoop<tempList.Count; nLoop++)
				{
					playbackDevices[nLoop] = (string) tempList[nLoop];
				}
			}
			// Get recordDevices values:
            startingPoint = 0;
            tempList.Clear();

			// Get the first device from initial items XML:
			innerText = GetElement(sXML,"recordDevices",ref startingPoint);

			// Like playbackDevices, the scan stops at the first empty result and keeps the earlier
			// values.
			while (innerText != "")
			{	// Create a new list item:
				string tempItem = innerText;

				// Add the object to the temp list:
				tempList.Add(tempItem);

			    innerText = GetElement(sXML, "recordDevices", ref startingPoint);
			} 
            
            // An absent list leaves recordDevices as it was.
            if (tempList.Count > 0)
			{
				// Add the items to the object variable:
				recordDevices = new string[tempList.Count];				

				for (int nLoop=0; nLoop<tempList.Count; nLoop++)
				{
					recordDevices[nLoop] = (string) tempList[nLoop];
				}
			}
			// Get ringerDevices values:
            startingPoint = 0;
            tempList.Clear();

			// Get the first device from initial items XML:
			innerText = GetElement(sXML,"ringerDevices",ref startingPoint);

			while (innerText != "")
			{	// Create a new list item:
				string tempItem = innerText;

				// Add the object to the temp list:
				tempList.Add(tempItem);

			    innerText = GetElement(sXML, "ringerDevices", ref startingPoint);
			} 
            
            // An absent list leaves ringerDevices as it was.
            if (tempList.Count > 0)
			{
				// Add the items to the object variable:
				ringerDevices = new string[tempList.Count];				

				for (int nLoop=0; nLoop<tempList.Count; nLoop++)
				{
					ringerDevices[nLoop] = (string) tempList[nLoop];
				}
			}
        }
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties

		/// \property A single or multiple list of audio device names. The device names are in a format like what is returned from the GetAudioDevicesResponse method. Format like this: {samplerate=11025Hz}[Audio Codec (Conexant 20585)]:Volume Name={2eef81be-33fa-4800-9670-1cd474972c3f}/{5DFBE1FA-803B-4819-B24C-2A55B512990F}
		public string[] playbackDevices;

		/// \property A single or multiple list of audio device names. The device names are in a format like whatis returned from the GetAudioDevicesResponse method. Format like this: {samplerate=11025Hz}[Audio Codec (Conexant 20585)]:Volume Name={2eef81be-33fa-4800-9670-1cd474972c3f}/{5DFBE1FA-803B-4819-B24C-2A55B512990F}
		public string[] recordDevices;

		/// \property A single or multiple list of audio device names. The device names are in a format like whatis returned from the GetAudioDevicesResponse method. Format like this: {samplerate=11025Hz}[Audio Codec (Conexant 20585)]:Volume Name={2eef81be-33fa-4800-9670-1cd474972c3f}/{5DFBE1FA-803B-4819-B24C-2A55B512990F}
		public string[] ringerDevices;
	}// SetAudioPreferenceListsRequest class

	// ************************************
	/// \class SetAudioPreferenceListsResponse
	///	
	public 	class SetAudioPreferenceListsResponse
		: BaseResponse
	{
		public SetAudioPreferenceListsResponse()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(SetAudioPreferenceListsResponse lhs, SetAudioPreferenceListsResponse rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(SetAudioPreferenceListsResponse lhs, SetAudioPreferenceListsResponse rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as SetAudioPreferenceListsResponse == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			SetAudioPreferenceListsResponse objResponse 
			  = (SetAudioPreferenceListsResponse)obj;				

			// This response adds no fields, so equality rests on the base class alone.
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
	}// SetAudioPreferenceListsResponse class

	////////////////////////////////////////////////////////////////////////////

	/// \class SetAudioOperationalModesRequest
	/// 
	/// 
	public 	class SetAudioOperationalModesRequest
		: BaseRequest
	{
		public SetAudioOperationalModesRequest()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(SetAudioOperationalModesRequest lhs, SetAudioOperationalModesRequest rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(SetAudioOperationalModesRequest lhs, SetAudioOperationalModesRequest rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as SetAudioOperationalModesRequest == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			SetAudioOperationalModesRequest objRequest 
			  = (SetAudioOperationalModesRequest)obj;				

			// Both modes must match for two requests to be equal.
			if (this.handsfreeMode != objRequest.handsfreeMode)
			{
				return false;
			}

			if (this.headsetMode != objRequest.headsetMode)
			{
				return false;
			}
        				
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		

		/// <overloaded />
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{					
			// Both modes are always written, including 0. For example, handsfreeMode 5 is written
			// as the text 5. Values outside the 0 to 8 listed in the property notes are written as
			// they are.
			xmlWriter.WriteElementString("handsfreeMode",System.Convert.ToString(this.handsfreeMode));
			xmlWriter.WriteElementString("headsetMode",System.Convert.ToString(this.headsetMode));
		}

		/// <overloaded />
		public override void DeserializeProperties(string sXML)
		{	
			// These ints have no Specified flag, so each field is set from whatever
			// GetElementAsInt returns for the element.
			this.handsfreeMode = GetElementAsInt(sXML,"handsfreeMode");
			this.headsetMode = GetElementAsInt(sXML,"headsetMode");
		}
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties

		/// \property Mode of use for the audio transport for the Speaker and Microphone. Some VoIP providers require special settings for echo cancellation suppression to function properly. Native comms software such as TAPI automatically selects the correct AES settings. You need to select the correct setting for the organization who is maintaining your VoIP PBX. Allowable values are:
		/// 		DEFAULT_NATIVE = 0 (use physical device settings)
		///		NORMAL_IDLE_NOCHANGE = 1
		///		NORMAL_IDLE_CHANGE = 2
		///		NORMAL_CALL_NOCHANGE = 3
		///		NORMAL_CALL_CHANGE = 4
		///		PSTN = 5
		///		CISCO = 6
		///		CISCO_INTENSITY = 7
		///		SKYPE = 8
		public int handsfreeMode;

		/// \property Mode of use for the audio transport for the headset device. Some VoIP providers require special settings for echo cancellation suppression to function properly. Native comms software such as TAPI automatically selects the correct AES settings. You need to select the correct setting for the organization who is maintaining your VoIP PBX. Allowable values are:
		/// 		DEFAULT_NATIVE = 0 (use physical device settings)
		///		NORMAL_IDLE_NOCHANGE = 1
		///		NORMAL_IDLE_CHANGE = 2
		///		NORMAL_CALL_NOCHANGE = 3
		///		NORMAL_CALL_CHANGE = 4
		///		PSTN = 5
		///		CISCO = 6
		///		CISCO_INTENSITY = 7
		///		SKYPE = 8
		public int headsetMode;
	}// SetAudioOperationalModesRequest class

	// ************************************
	/// \class SetAudioOperationalModesResponse
	///	
	public 	class SetAudioOperationalModesResponse
		: BaseResponse
	{
		public SetAudioOperationalModesResponse()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(SetAudioOperationalModesResponse lhs, SetAudioOperationalModesResponse rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(SetAudioOperationalModesResponse lhs, SetAudioOperationalModesResponse rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as SetAudioOperationalModesResponse == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			SetAudioOperationalModesResponse objResponse 
			  = (SetAudioOperationalModesResponse)obj;				

			// This response adds no fields, so equality rests on the base class alone.
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
	}// SetAudioOperationalModesResponse class

	// ************************************
	/// \class NotifyOfActiveDeviceChangesRequest
	/// 
	/// 
	public 	class NotifyOfActiveDeviceChangesRequest
		: BaseRequest
	{
		public NotifyOfActiveDeviceChangesRequest()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(NotifyOfActiveDeviceChangesRequest lhs, NotifyOfActiveDeviceChangesRequest rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(NotifyOfActiveDeviceChangesRequest lhs, NotifyOfActiveDeviceChangesRequest rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as NotifyOfActiveDeviceChangesRequest == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			NotifyOfActiveDeviceChangesRequest objRequest 
			  = (NotifyOfActiveDeviceChangesRequest)obj;				

			// This request adds no fields, so equality rests on the base class alone.
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
	}// NotifyOfActiveDeviceChangesRequest class

	// ************************************
	/// \class NotifyOfActiveDeviceChangesResponse
	///	
	public 	class NotifyOfActiveDeviceChangesResponse
		: BaseResponse
	{
		public NotifyOfActiveDeviceChangesResponse()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(NotifyOfActiveDeviceChangesResponse lhs, NotifyOfActiveDeviceChangesResponse rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(NotifyOfActiveDeviceChangesResponse lhs, NotifyOfActiveDeviceChangesResponse rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as NotifyOfActiveDeviceChangesResponse == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			NotifyOfActiveDeviceChangesResponse objResponse 
			  = (NotifyOfActiveDeviceChangesResponse)obj;				

			// This response adds no fields, so equality rests on the base class alone.
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
	}// NotifyOfActiveDeviceChangesResponse class

	////////////////////////////////////////////////////////////////////////////

	/// \class NotifyOfNewDevicesRequest
	/// 
	/// 
	public 	class NotifyOfNewDevicesRequest
		: BaseRequest
	{
		public NotifyOfNewDevicesRequest()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(NotifyOfNewDevicesRequest lhs, NotifyOfNewDevicesRequest rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(NotifyOfNewDevicesRequest lhs, NotifyOfNewDevicesRequest rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as NotifyOfNewDevicesRequest == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			NotifyOfNewDevicesRequest objRequest 
			  = (NotifyOfNewDevicesRequest)obj;				

			// This request adds no fields, so equality rests on the base class alone.
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
	}// NotifyOfNewDevicesRequest class

	// ************************************
	/// \class NotifyOfNewDevicesResponse
	///	
	public 	class NotifyOfNewDevicesResponse
		: BaseResponse
	{
		public NotifyOfNewDevicesResponse()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(NotifyOfNewDevicesResponse lhs, NotifyOfNewDevicesResponse rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(NotifyOfNewDevicesResponse lhs, NotifyOfNewDevicesResponse rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as NotifyOfNewDevicesResponse == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			NotifyOfNewDevicesResponse objResponse 
			  = (NotifyOfNewDevicesResponse)obj;				

			// This response adds no fields, so equality rests on the base class alone.
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
	}// NotifyOfNewDevicesResponse class

	////////////////////////////////////////////////////////////////////////////

	/// \class NotifyOfDeviceMuteStatusRequest
	/// 
	/// 
	public 	class NotifyOfDeviceMuteStatusRequest
		: BaseRequest
	{
		public NotifyOfDeviceMuteStatusRequest()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(NotifyOfDeviceMuteStatusRequest lhs, NotifyOfDeviceMuteStatusRequest rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(NotifyOfDeviceMuteStatusRequest lhs, NotifyOfDeviceMuteStatusRequest rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as NotifyOfDeviceMuteStatusRequest == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			NotifyOfDeviceMuteStatusRequest objRequest 
			  = (NotifyOfDeviceMuteStatusRequest)obj;				

			// This request adds no fields, so equality rests on the base class alone.
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
	}// NotifyOfDeviceMuteStatusRequest class

	// ************************************
	/// \class NotifyOfDeviceMuteStatusResponse
	///	
	public 	class NotifyOfDeviceMuteStatusResponse
		: BaseResponse
	{
		public NotifyOfDeviceMuteStatusResponse()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(NotifyOfDeviceMuteStatusResponse lhs, NotifyOfDeviceMuteStatusResponse rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(NotifyOfDeviceMuteStatusResponse lhs, NotifyOfDeviceMuteStatusResponse rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as NotifyOfDeviceMuteStatusResponse == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			NotifyOfDeviceMuteStatusResponse objResponse 
			  = (NotifyOfDeviceMuteStatusResponse)obj;				

			// This response adds no fields, so equality rests on the base class alone.
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties
	}// NotifyOfDeviceMuteStatusResponse class

	////////////////////////////////////////////////////////////////////////////
	/// \class NewAudioDeviceDetectedEvent
	///	
	public 	class NewAudioDeviceDetectedEvent
		: BaseMessage
	{
		public NewAudioDeviceDetectedEvent()
		{}

		#region Operators
		/////////////////////////////////////////////////////////////////////
		// Operators
		public static bool operator ==(NewAudioDeviceDetectedEvent lhs, NewAudioDeviceDetectedEvent rhs)
		{ // if both are null,
		  if (((object) lhs == null) && ((object)rhs == null)) 
		  { // return true
		    return true;
		  }

		  // Return true if the fields match:
		  if (((object)lhs == null) || (object)rhs == null)
		  { return false; }
		  return lhs.Equals(rhs);
		}

		public static bool operator !=(NewAudioDeviceDetectedEvent lhs, NewAudioDeviceDetectedEvent rhs)
		{
			return !(lhs == rhs);
		}
		#endregion // Operators

		#region Class Overrides
		/////////////////////////////////////////////////////////////////////
		// Class Overrides
		/// \overload
		public override bool Equals(Object obj) 
		{
			if (obj as NewAudioDeviceDetectedEvent == null)
			{
			  return false;
			}

			// Check whether the base class items match:
			if (!base.Equals(obj))
			{
			  return false;
			}

			NewAudioDeviceDetectedEvent objEvent 
			  = (NewAudioDeviceDetectedEvent)obj;				

			// The name and GUID are compared by value, and the two flags must also match.
			if (this.deviceName != objEvent.deviceName)
			{
				return false;
			}

			if (this.deviceGUID != objEvent.deviceGUID)
			{
				return false;
			}

			if (this.playbackDevice != objEvent.playbackDevice)
			{
				return false;
			}

			if (this.microphoneDevice != objEvent.microphoneDevice)
			{
				return false;
			}
        				
			return true;		
		}

		/// \overload
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}		

		/// <overloaded />
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{					
			// The name and GUID are always written, even when they are null.
			xmlWriter.WriteElementString("deviceName",this.deviceName);
			xmlWriter.WriteElementString("deviceGUID",this.deviceGUID);
			// Both flags are always written, so a false value is sent explicitly.
			WriteBoolElement(xmlWriter,"playbackDevice",this.playbackDevice);
			WriteBoolElement(xmlWriter,"microphoneDevice",this.microphoneDevice);
		}

		/// <overloaded />
		public override void DeserializeProperties(string sXML)
		{	
			this.deviceName = GetElement(sXML,"deviceName");
			this.deviceGUID = GetElement(sXML,"deviceGUID");
			// The two-argument GetElementAsBool keeps no Specified flag, so a missing element and
			// a false value both end up in a plain bool.
			this.playbackDevice = GetElementAsBool(sXML,"playbackDevice");
			this.microphoneDevice = GetElementAsBool(sXML,"microphoneDevice");
		}
        #endregion // Class Overrides		
		//////////////////////////////////////////////////////////////////////
		// Properties

		/// \property Full name of the device.
		public string deviceName;

		/// \property GUID of the device.
		public string deviceGUID;

		/// \property Whether this device is a playback device.
		public bool playbackDevice;

		/// \property Whether  this device is a microphone device.
		public bool microphoneDevice;
	}// NewAudioDeviceDetectedEvent class

} // SparkManager namespace
