/*
 * Defines the XML messages for loading a page over HTTP, cancelling it and reporting its status.
 * The load request carries the address, credentials, HTTP method, post data and proxy settings,
 * and the load response returns operationId, url and RequestType. Cancel messages add no fields.
 * Every class has null-aware equality operators, an Equals that compares the base type and then
 * each field, and, where it has fields, SerializeProperties and DeserializeProperties that map
 * each field to a same-named child element.
 */
using System;
using System.Xml;
namespace SparkManager
{
	/// <summary>
	/// Request carrying everything needed to fetch one page; all ten fields are serialized and
	/// compared.
	/// </summary>
	public class LoadPageRequest : BaseRequest
	{  
		public int operationId;
		public string url;
		public string username;
		public string password;
		/// <summary>
		/// Enum value sent as a name string: HttpMethodType.GetNameFromType when writing and
		/// HttpMethodType.GetTypeFromName when reading, so the two mappings must agree for the
		/// value to survive the trip.
		/// </summary>
		public HttpMethodType.TYPE method;
		public string postData;
		public bool UseProxy;
		public string ProxyUrl;
		public int WebServerResponseCode;
		public string RequestType;

		#region comparison operators
		/// <summary>
		/// Casting to object keeps the null checks from calling this operator again; two nulls are
		/// equal and a single null is unequal.
		/// </summary>
		public static bool operator == (LoadPageRequest lhs, LoadPageRequest rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (LoadPageRequest lhs, LoadPageRequest rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			// Fails for null or any object that is not a LoadPageRequest before base.Equals or the
			// fields are consulted.
			if (obj as LoadPageRequest == (LoadPageRequest) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				LoadPageRequest e = (LoadPageRequest)obj;
				if (e.operationId != operationId) return false ;
				// String fields compare by contents; a null value and an empty string count as
				// different.
				if (e.url != url) return false ;
				if (e.username != username) return false ;
				if (e.password != password) return false ;
				if (e.method != method) return false ;
				if (e.postData != postData) return false ;
				if (e.UseProxy != UseProxy) return false ;
				if (e.ProxyUrl != ProxyUrl) return false ;
				if (e.WebServerResponseCode != WebServerResponseCode) return false ;
				if (e.RequestType != RequestType) return false ;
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
		/// Writes one element per field in declaration order; integers go out as decimal text and
		/// UseProxy through the base WriteBoolElement helper.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("operationId", System.Convert.ToString(operationId)); 
			xmlWriter.WriteElementString("url", url);
			xmlWriter.WriteElementString("username", username);
			// The password is written as plain element text, like the other string fields.
			xmlWriter.WriteElementString("password", password); 
			xmlWriter.WriteElementString("method", HttpMethodType.GetNameFromType(method));
			xmlWriter.WriteElementString("postData", postData);
			WriteBoolElement(xmlWriter, "UseProxy", UseProxy);
			xmlWriter.WriteElementString("ProxyUrl", ProxyUrl);
			xmlWriter.WriteElementString("WebServerResponseCode", System.Convert.ToString(WebServerResponseCode)); 
			xmlWriter.WriteElementString("RequestType", RequestType);
		}
		
		/// <summary>
		/// Reads each field back by element name with the typed helper that matches how
		/// SerializeProperties wrote it.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			operationId = GetElementAsInt(sXML, "operationId") ;
			url = GetElement(sXML, "url") ;
			username = GetElement(sXML, "username") ;
			password = GetElement(sXML, "password") ;
			method = HttpMethodType.GetTypeFromName(GetElement(sXML, "method")) ;
			postData = GetElement(sXML, "postData") ;
			UseProxy = GetElementAsBool(sXML, "UseProxy") ;
			ProxyUrl = GetElement(sXML, "ProxyUrl") ;
			WebServerResponseCode = GetElementAsInt(sXML, "WebServerResponseCode") ;
			RequestType = GetElement(sXML, "RequestType") ;
		}

	}

	/// <summary>
	/// Response carrying operationId, url and RequestType, the same element names LoadPageRequest
	/// uses for those fields.
	/// </summary>
	public class LoadPageResponse : BaseResponse
	{  
		public int operationId;
		public string url;
		public string RequestType;

		#region comparison operators
		public static bool operator == (LoadPageResponse lhs, LoadPageResponse rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (LoadPageResponse lhs, LoadPageResponse rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as LoadPageResponse == (LoadPageResponse) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				LoadPageResponse e = (LoadPageResponse)obj;
				// All three fields must match after the base comparison.
				if (e.operationId != operationId) return false ;
				if (e.url != url) return false ;
				if (e.RequestType != RequestType) return false ;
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
			xmlWriter.WriteElementString("operationId", System.Convert.ToString(operationId)); 
			xmlWriter.WriteElementString("url", url);
			xmlWriter.WriteElementString("RequestType", RequestType);
		}
		
		public override void DeserializeProperties(string sXML)
		{
			operationId = GetElementAsInt(sXML, "operationId") ;
			url = GetElement(sXML, "url") ;
			RequestType = GetElement(sXML, "RequestType") ;
		}

	}

	/// <summary>
	/// Carries no fields and does not override serialization, so only what the base type writes is
	/// sent.
	/// </summary>
	public class CancelPageRequest : BaseRequest
	{  


		#region comparison operators
		public static bool operator == (CancelPageRequest lhs, CancelPageRequest rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (CancelPageRequest lhs, CancelPageRequest rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as CancelPageRequest == (CancelPageRequest) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				CancelPageRequest e = (CancelPageRequest)obj;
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
	/// Acknowledgement with no fields and no serialization overrides of its own.
	/// </summary>
	public class CancelPageResponse : BaseResponse
	{  


		#region comparison operators
		public static bool operator == (CancelPageResponse lhs, CancelPageResponse rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (CancelPageResponse lhs, CancelPageResponse rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as CancelPageResponse == (CancelPageResponse) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				CancelPageResponse e = (CancelPageResponse)obj;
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
	/// Status report derived from BaseMessage, carrying a status string, two unsigned codes and a
	/// realm string.
	/// </summary>
	public class PageStatusEvent : BaseMessage
	{  
		public string Status;
		/// <summary>
		/// Unsigned, so it is written with Convert.ToString on a uint and read with
		/// GetElementAsUInt rather than the int helper.
		/// </summary>
		public uint errorCode;
		public uint subCode;
		public string Realm;

		#region comparison operators
		public static bool operator == (PageStatusEvent lhs, PageStatusEvent rhs)
		{
			if ((object)lhs == null && (object)rhs == null) {  return true;}
			else if ((object)lhs == null || (object)rhs == null)          {  return false; }
      else return lhs.Equals(rhs);
    }

		public static bool operator != (PageStatusEvent lhs, PageStatusEvent rhs)
		{
			return !(lhs == rhs);
    }
    #endregion
		
		#region equals
		public override bool Equals(System.Object obj)
		{
			if (obj as PageStatusEvent == (PageStatusEvent) null) return false;
			else if (!base.Equals(obj)) return false;
      else
			{
				PageStatusEvent e = (PageStatusEvent)obj;
				// All four fields must match after base.Equals; strings compare by contents.
				if (e.Status != Status) return false ;
				if (e.errorCode != errorCode) return false ;
				if (e.subCode != subCode) return false ;
				if (e.Realm != Realm) return false ;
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
			// Element order is Status, errorCode, subCode, Realm.
			xmlWriter.WriteElementString("Status", Status);
			xmlWriter.WriteElementString("errorCode", System.Convert.ToString(errorCode)); 
			xmlWriter.WriteElementString("subCode", System.Convert.ToString(subCode)); 
			xmlWriter.WriteElementString("Realm", Realm);
		}
		
		/// <summary>
		/// Both codes go through GetElementAsUInt, so they are parsed as unsigned values to match
		/// the uint fields.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			Status = GetElement(sXML, "Status") ;
			errorCode = GetElementAsUInt(sXML, "errorCode") ;
			subCode = GetElementAsUInt(sXML, "subCode") ;
			Realm = GetElement(sXML, "Realm") ;
		}

	}

}
