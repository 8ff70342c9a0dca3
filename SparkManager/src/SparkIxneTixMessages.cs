/*
 * Defines the XML message types for login and logoff, message recording, subscription-manager
 * activation, startup and shutdown, socket and registration-state events, and one login timer
 * command. Each type holds public fields and adds value equality on top of its base class. Types
 * that declare fields also pair SerializeProperties, which writes each field as a child element
 * through an XmlTextWriter, with DeserializeProperties, which reads the same element names back
 * from an XML string using the base helpers. Optional values use a paired Specified flag: the
 * element is written only when the flag is true, and on read the flag is set from the helper's ref
 * result. Hash codes come from the base object alone, so only base.Equals and the type check
 * govern field-free types.
 */
using System;
using System.Xml;
namespace SparkManager
{
	/// <summary>
	/// Declares no fields of its own, so equality reduces to the type check plus
	/// BaseRequest.Equals, and all of its XML content comes from the base.
	/// </summary>
	public class StartMessageRecordingRequest: BaseRequest
	{
        /// <summary>
        /// Value-equality operator whose shape every type below repeats. Nulls are settled here, so
        /// Equals never runs on a null receiver. Example: null == null gives true, a request
        /// compared with null gives false, and two non-null requests defer to Equals.
        /// </summary>
        public static bool operator ==(StartMessageRecordingRequest lhs, StartMessageRecordingRequest rhs)
        {
            // The casts to Object turn these into reference checks against null. Comparing the
            // typed operands directly would call this same operator again and recurse without end.
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            // Both operands are non-null at this point, so calling Equals on lhs cannot throw a
            // NullReferenceException.
            return lhs.Equals(rhs);
        }
        /// <summary>
        /// Defined as the exact negation of ==, so the two operators can never disagree. C# also
        /// requires them to be declared as a pair.
        /// </summary>
        public static bool operator !=(StartMessageRecordingRequest lhs, StartMessageRecordingRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Overrides Object.Equals so that collections and direct Equals calls see the same value
        /// equality as the == operator.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // The as cast yields null for an object of any other type, and comparing that through
            // the overloaded == hits the both-null branch. Example: Equals("text") evaluates null
            // == null, which is true, so Equals returns false. A non-null request here compares
            // unequal to null and falls through.
            if ((obj as StartMessageRecordingRequest) == (StartMessageRecordingRequest)null) return false;
            // Base-class state is compared first; any difference there ends the check before this
            // type's own fields are looked at.
            if (!base.Equals(obj)) return false;
            StartMessageRecordingRequest test = (StartMessageRecordingRequest)obj;
            // With no fields declared here, passing the type check and base.Equals is enough for
            // two requests to be equal.
            return true;
        }
        /// <summary>
        /// Equal objects must pass base.Equals, so returning the base hash keeps them on equal
        /// hashes as long as the base pair agrees. Fields declared in the type never affect the
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	/// <summary>
	/// Field-free response paired with the start-recording request; its equality and content come
	/// entirely from BaseResponse.
	/// </summary>
	public class StartMessageRecordingResponse: BaseResponse
	{
        /// <summary>
        /// Overload resolution picks this operator only when both operands are statically typed as
        /// StartMessageRecordingResponse. Other static types use their own operator or plain
        /// reference comparison.
        /// </summary>
        public static bool operator ==(StartMessageRecordingResponse lhs, StartMessageRecordingResponse rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(StartMessageRecordingResponse lhs, StartMessageRecordingResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            // A different message type fails the as cast and returns false here, even another
            // BaseResponse subclass, so a start response never equals a stop response.
            if ((obj as StartMessageRecordingResponse) == (StartMessageRecordingResponse)null) return false;
            if (!base.Equals(obj)) return false;
            StartMessageRecordingResponse test = (StartMessageRecordingResponse)obj;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	/// <summary>
	/// Field-free request that differs from the start-recording request only by its type, which
	/// Equals checks before anything else.
	/// </summary>
	public class StopMessageRecordingRequest: BaseRequest
	{
        public static bool operator ==(StopMessageRecordingRequest lhs, StopMessageRecordingRequest rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(StopMessageRecordingRequest lhs, StopMessageRecordingRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            // The type check runs first, so a StartMessageRecordingRequest with identical base
            // state still compares unequal to this type.
            if ((obj as StopMessageRecordingRequest) == (StopMessageRecordingRequest)null) return false;
            if (!base.Equals(obj)) return false;
            StopMessageRecordingRequest test = (StopMessageRecordingRequest)obj;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	/// <summary>
	/// Field-free response to the stop-recording request; it has no SerializeProperties or
	/// DeserializeProperties of its own.
	/// </summary>
	public class StopMessageRecordingResponse: BaseResponse
	{
        public static bool operator ==(StopMessageRecordingResponse lhs, StopMessageRecordingResponse rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(StopMessageRecordingResponse lhs, StopMessageRecordingResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as StopMessageRecordingResponse) == (StopMessageRecordingResponse)null) return false;
            if (!base.Equals(obj)) return false;
            StopMessageRecordingResponse test = (StopMessageRecordingResponse)obj;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	/// <summary>
	/// Login request carrying credentials, a profile number and device flags. It is the only
	/// request here with optional values, tracked through autoRetrySpecified and
	/// networkRegionSpecified.
	/// </summary>
	public class LoginRequest: BaseRequest
	{
        /// <summary>
        /// Always written and read back as a decimal integer element.
        /// </summary>
        public int profileId;
        public string username;
        public string password;
        /// <summary>
        /// Optional by null: SerializeProperties writes it only when it is non-null.
        /// </summary>
        public string userId;
        public bool autoRetry;
        /// <summary>
        /// Decides whether autoRetry is sent at all. When it is false, the autoRetry value stays on
        /// the object and is not written.
        /// </summary>
        public bool autoRetrySpecified;
        /// <summary>
        /// These false initializers apply only to objects built in code. DeserializeProperties
        /// overwrites both flags with whatever the helper returns.
        /// </summary>
        public bool primaryDevice = false;
        public bool forceLogin = false;
        public int networkRegion;
        /// <summary>
        /// Gates networkRegion in the same way that autoRetrySpecified gates autoRetry.
        /// </summary>
        public bool networkRegionSpecified;

        /// <summary>
        /// Reaches Equals only for two non-null requests, which then compares every field declared
        /// on this type.
        /// </summary>
        public static bool operator ==(LoginRequest lhs, LoginRequest rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(LoginRequest lhs, LoginRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as LoginRequest) == (LoginRequest)null) return false;
            if (!base.Equals(obj)) return false;
            LoginRequest test = (LoginRequest)obj;
            // Every declared field is compared, the Specified flags included. A field added to the
            // class must also be added here, in SerializeProperties and in DeserializeProperties
            // to keep all three in step.
            if (!(profileId == test.profileId)) return false;
            // String != compares contents rather than references and treats two nulls as equal. A
            // null username and an empty one still count as different.
            if (username != test.username) return false;
            if (password != test.password) return false;
            if (userId != test.userId) return false;
            // autoRetry is compared even when autoRetrySpecified is false, so two requests that
            // differ only in an unsent autoRetry still compare unequal.
            if (!(autoRetry == test.autoRetry)) return false;
            if (!(autoRetrySpecified == test.autoRetrySpecified)) return false;
            if (!(primaryDevice == test.primaryDevice)) return false;
            if (!(forceLogin == test.forceLogin)) return false;
            if (!(networkRegion == test.networkRegion)) return false;
            if (!(networkRegionSpecified == test.networkRegionSpecified)) return false;
            return true;
        }
        /// <summary>
        /// Two requests that differ only in username, password or any other field declared here get
        /// the same hash from this method.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes child elements in a fixed order: profileId, username, password, optional userId,
        /// optional autoRetry, primaryDevice, forceLogin and optional networkRegion. No enclosing
        /// element is written here.
        /// </summary>
        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// Convert.ToString turns the integer into decimal text. For example, profileId 42
			// becomes the element text 42.
			xmlWriter.WriteElementString("profileId",Convert.ToString(profileId));
			// username and password are written unconditionally, even when null, unlike userId
			// below.
			xmlWriter.WriteElementString("username",username);
			xmlWriter.WriteElementString("password",password);
			// A null userId leaves the element out entirely instead of writing it.
			if( userId != null )
			{
				xmlWriter.WriteElementString("userId",userId);
			}
			// Example: with autoRetrySpecified false and autoRetry true, nothing is written for
			// autoRetry. With autoRetrySpecified true and autoRetry false, the element is written
			// through WriteBoolElement.
			if( autoRetrySpecified )
			{
				WriteBoolElement(xmlWriter,"autoRetry",autoRetry);
			}
			// primaryDevice and forceLogin have no Specified flag and are always written.
			WriteBoolElement(xmlWriter,"primaryDevice",primaryDevice);
			WriteBoolElement(xmlWriter,"forceLogin",forceLogin);
			// Example: networkRegion 3 with networkRegionSpecified true writes an element with
			// text 3. With the flag false, no networkRegion element appears.
			if( networkRegionSpecified )
			{
				xmlWriter.WriteElementString("networkRegion",Convert.ToString(networkRegion));
			}
		}

    	/// <summary>
    	/// Reads each field back by element name from the raw XML string, using the same names
    	/// SerializeProperties writes. Renaming an element on one side only breaks the round trip.
    	/// </summary>
    	public override void DeserializeProperties(string sXML)
        
		{
			// One local flag serves both optional fields. Each ref call hands it to the helper,
			// and the result is copied into its own Specified field straight after that call,
			// before the next call can change it.
			bool bSpecified = false;
			profileId = GetElementAsInt(sXML,"profileId");
			username = GetElement(sXML,"username");
			password = GetElement(sXML,"password");
			// userId is assigned unconditionally from the helper, whether or not the element was
			// written.
			userId = GetElement(sXML,"userId");
			// The ref overload reports presence through bSpecified. That flag then decides, on the
			// next serialize, whether autoRetry is written again.
			autoRetry = GetElementAsBool(sXML,"autoRetry", ref bSpecified );
			autoRetrySpecified = bSpecified;
			// Replaces the false initializer with the helper result, so the field default never
			// survives deserialization.
			primaryDevice = GetElementAsBool(sXML,"primaryDevice");
			forceLogin = GetElementAsBool(sXML,"forceLogin");
			// Same ref pattern as autoRetry. The copy on the following line must stay directly
			// after this call.
			networkRegion = GetElementAsInt(sXML,"networkRegion", ref bSpecified );
			networkRegionSpecified = bSpecified;
		}
	}
	/// <summary>
	/// Field-free response to the login request; all its content sits in BaseResponse.
	/// </summary>
	public class LoginResponse: BaseResponse
	{
        public static bool operator ==(LoginResponse lhs, LoginResponse rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(LoginResponse lhs, LoginResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as LoginResponse) == (LoginResponse)null) return false;
            if (!base.Equals(obj)) return false;
            LoginResponse test = (LoginResponse)obj;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}

	/// <summary>
	/// Event reporting a login outcome: registration state, server and phone details, current and
	/// previous user names and a numeric status code.
	/// </summary>
	public class LoginStatusEvent: BaseMessage
	{
        public string type;
        public bool registered;
        /// <summary>
        /// The defaults here (inactive and multipleContactsRegistered false, statusCode 0) hold
        /// only until DeserializeProperties assigns each field.
        /// </summary>
        public bool inactive = false;
        public string serverVersion;
        public string phoneName;
        public bool multipleContactsRegistered = false;
        public string userName;
        public string prevUserName;
        public int statusCode = 0;

        public static bool operator ==(LoginStatusEvent lhs, LoginStatusEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(LoginStatusEvent lhs, LoginStatusEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as LoginStatusEvent) == (LoginStatusEvent)null) return false;
            if (!base.Equals(obj)) return false;
            LoginStatusEvent test = (LoginStatusEvent)obj;
            // All nine fields are compared. Strings are compared by content, so a null type and an
            // empty type differ.
            if (type != test.type) return false;
            if (!(registered == test.registered)) return false;
            if (!(inactive == test.inactive)) return false;
            if (serverVersion != test.serverVersion) return false;
            if (phoneName != test.phoneName) return false;
            if (!(multipleContactsRegistered == test.multipleContactsRegistered)) return false;
            if (userName != test.userName) return false;
            if (prevUserName != test.prevUserName) return false;
            if (!(statusCode == test.statusCode)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only serverVersion and phoneName are skipped when null. type, userName, prevUserName and
        /// statusCode are always written.
        /// </summary>
        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("type",type);
			WriteBoolElement(xmlWriter,"registered",registered);
			WriteBoolElement(xmlWriter,"inactive",inactive);
			if( serverVersion != null )
			{
				xmlWriter.WriteElementString("serverVersion",serverVersion);
			}
			if( phoneName != null )
			{
				xmlWriter.WriteElementString("phoneName",phoneName);
			}
			WriteBoolElement(xmlWriter,"multipleContactsRegistered",multipleContactsRegistered);
			xmlWriter.WriteElementString("userName",userName);
			xmlWriter.WriteElementString("prevUserName",prevUserName);
			// statusCode is written as decimal text; the default gives 0.
			xmlWriter.WriteElementString("statusCode",Convert.ToString(statusCode));
		}

    	/// <summary>
    	/// No Specified flags here: every field is assigned from its helper result, including
    	/// serverVersion and phoneName, which may not have been written.
    	/// </summary>
    	public override void DeserializeProperties(string sXML)
        
		{
			type = GetElement(sXML,"type");
			registered = GetElementAsBool(sXML,"registered");
			inactive = GetElementAsBool(sXML,"inactive");
			serverVersion = GetElement(sXML,"serverVersion");
			phoneName = GetElement(sXML,"phoneName");
			multipleContactsRegistered = GetElementAsBool(sXML,"multipleContactsRegistered");
			userName = GetElement(sXML,"userName");
			prevUserName = GetElement(sXML,"prevUserName");
			statusCode = GetElementAsInt(sXML,"statusCode");
		}
	}
	/// <summary>
	/// Event marking the start of a login, with an optional retryAttempt flag.
	/// </summary>
	public class LoginStartedEvent: BaseMessage
	{
        public string type;
        public bool retryAttempt;
        /// <summary>
        /// Gates whether retryAttempt is written, and is restored on read from the helper's ref
        /// result.
        /// </summary>
        public bool retryAttemptSpecified;

        public static bool operator ==(LoginStartedEvent lhs, LoginStartedEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(LoginStartedEvent lhs, LoginStartedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as LoginStartedEvent) == (LoginStartedEvent)null) return false;
            if (!base.Equals(obj)) return false;
            LoginStartedEvent test = (LoginStartedEvent)obj;
            if (type != test.type) return false;
            if (!(retryAttempt == test.retryAttempt)) return false;
            // The Specified flag takes part in equality, so the same retryAttempt value with
            // different flags compares unequal.
            if (!(retryAttemptSpecified == test.retryAttemptSpecified)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("type",type);
			// Example: with retryAttemptSpecified false, only the type element is produced.
			if( retryAttemptSpecified )
			{
				WriteBoolElement(xmlWriter,"retryAttempt",retryAttempt);
			}
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			// This local receives the helper's presence result and is copied into
			// retryAttemptSpecified immediately after the call.
			bool bSpecified = false;
			type = GetElement(sXML,"type");
			retryAttempt = GetElementAsBool(sXML,"retryAttempt", ref bSpecified );
			retryAttemptSpecified = bSpecified;
		}
	}
	/// <summary>
	/// Derives from XMLObject rather than BaseMessage, so it uses the same XML helpers but is
	/// compared through XMLObject's Equals. It holds a command code, an integer interval and a
	/// boolean onTimeout.
	/// </summary>
	public class LoginTimerCommand: XMLObject
	{
        public int command;
        public int intervalMs;
        public bool onTimeout;

        public static bool operator ==(LoginTimerCommand lhs, LoginTimerCommand rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            // The explicit cast to System.Object selects Equals(Object), the same overload the
            // other types reach implicitly, since no typed Equals overload is declared.
            return lhs.Equals((System.Object)rhs);
        }
        public static bool operator !=(LoginTimerCommand lhs, LoginTimerCommand rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as LoginTimerCommand) == (LoginTimerCommand)null) return false;
            // base.Equals here is XMLObject's, not a message base class's.
            if (!base.Equals(obj)) return false;
            LoginTimerCommand test = (LoginTimerCommand)obj;
            if (!(command == test.command)) return false;
            if (!(intervalMs == test.intervalMs)) return false;
            if (!(onTimeout == test.onTimeout)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// All three fields are always written; none is optional.
        /// </summary>
        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("command",Convert.ToString(command));
			xmlWriter.WriteElementString("intervalMs",Convert.ToString(intervalMs));
			WriteBoolElement(xmlWriter,"onTimeout",onTimeout);
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			command = GetElementAsInt(sXML,"command");
			// intervalMs is parsed back as an int through GetElementAsInt, matching the decimal
			// text that Convert.ToString wrote.
			intervalMs = GetElementAsInt(sXML,"intervalMs");
			onTimeout = GetElementAsBool(sXML,"onTimeout");
		}
	}
	/// <summary>
	/// Event marking the start of a logoff, with a type string and a userLogoff flag.
	/// </summary>
	public class LogoffStartedEvent: BaseMessage
	{
        public string type;
        /// <summary>
        /// Defaults to true only for objects built in code; deserialization always replaces it with
        /// the parsed value.
        /// </summary>
        public bool userLogoff = true;

        public static bool operator ==(LogoffStartedEvent lhs, LogoffStartedEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(LogoffStartedEvent lhs, LogoffStartedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as LogoffStartedEvent) == (LogoffStartedEvent)null) return false;
            if (!base.Equals(obj)) return false;
            LogoffStartedEvent test = (LogoffStartedEvent)obj;
            if (type != test.type) return false;
            if (!(userLogoff == test.userLogoff)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Both elements are written every time; type is written even when null.
        /// </summary>
        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("type",type);
			WriteBoolElement(xmlWriter,"userLogoff",userLogoff);
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			type = GetElement(sXML,"type");
			userLogoff = GetElementAsBool(sXML,"userLogoff");
		}
	}
	/// <summary>
	/// Event reporting the status of an outbound subscription: an event name, a status string and
	/// an unsigned expiry value.
	/// </summary>
	public class OutboundSubscribeStatusEvent: BaseMessage
	{
        /// <summary>
        /// Named with a leading underscore because event is a C# keyword. The XML element is still
        /// named event in both directions.
        /// </summary>
        public string _event;
        public string status;
        /// <summary>
        /// Unsigned, so it is read with GetElementAsUInt rather than the int helper.
        /// </summary>
        public uint expires;

        public static bool operator ==(OutboundSubscribeStatusEvent lhs, OutboundSubscribeStatusEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(OutboundSubscribeStatusEvent lhs, OutboundSubscribeStatusEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as OutboundSubscribeStatusEvent) == (OutboundSubscribeStatusEvent)null) return false;
            if (!base.Equals(obj)) return false;
            OutboundSubscribeStatusEvent test = (OutboundSubscribeStatusEvent)obj;
            if (_event != test._event) return false;
            if (status != test.status) return false;
            if (!(expires == test.expires)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("event",_event);
			xmlWriter.WriteElementString("status",status);
			// Convert.ToString on the uint gives plain decimal text; for example, 3600 is written
			// as 3600.
			xmlWriter.WriteElementString("expires",Convert.ToString(expires));
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			_event = GetElement(sXML,"event");
			status = GetElement(sXML,"status");
			expires = GetElementAsUInt(sXML,"expires");
		}
	}
	/// <summary>
	/// Event carrying a manager name and an integer state code.
	/// </summary>
	public class SubscriptionActivityEvent: BaseMessage
	{
        /// <summary>
        /// The field name doubles as the element name ManagerName, written and read with this exact
        /// casing; XML element names are case-sensitive.
        /// </summary>
        public string ManagerName;
        public int state;

        public static bool operator ==(SubscriptionActivityEvent lhs, SubscriptionActivityEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(SubscriptionActivityEvent lhs, SubscriptionActivityEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as SubscriptionActivityEvent) == (SubscriptionActivityEvent)null) return false;
            if (!base.Equals(obj)) return false;
            SubscriptionActivityEvent test = (SubscriptionActivityEvent)obj;
            if (ManagerName != test.ManagerName) return false;
            if (!(state == test.state)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Both elements are always written; state goes out as decimal text.
        /// </summary>
        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("ManagerName",ManagerName);
			xmlWriter.WriteElementString("state",Convert.ToString(state));
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			ManagerName = GetElement(sXML,"ManagerName");
			state = GetElementAsInt(sXML,"state");
		}
	}
	/// <summary>
	/// Field-free event; everything that is compared or sent comes from BaseMessage.
	/// </summary>
	public class SMActivationStartedEvent: BaseMessage
	{
        public static bool operator ==(SMActivationStartedEvent lhs, SMActivationStartedEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(SMActivationStartedEvent lhs, SMActivationStartedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as SMActivationStartedEvent) == (SMActivationStartedEvent)null) return false;
            if (!base.Equals(obj)) return false;
            SMActivationStartedEvent test = (SMActivationStartedEvent)obj;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	/// <summary>
	/// Activation-complete event carrying a single subscribed flag.
	/// </summary>
	public class SMActivationCompleteEvent: BaseMessage
	{
        public bool subscribed;

        public static bool operator ==(SMActivationCompleteEvent lhs, SMActivationCompleteEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(SMActivationCompleteEvent lhs, SMActivationCompleteEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as SMActivationCompleteEvent) == (SMActivationCompleteEvent)null) return false;
            if (!base.Equals(obj)) return false;
            SMActivationCompleteEvent test = (SMActivationCompleteEvent)obj;
            if (!(subscribed == test.subscribed)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// Written through WriteBoolElement and read back by GetElementAsBool, so both
			// directions use the base's boolean text form.
			WriteBoolElement(xmlWriter,"subscribed",subscribed);
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			subscribed = GetElementAsBool(sXML,"subscribed");
		}
	}
	/// <summary>
	/// Field-free event distinguished from the other activation events only by its type.
	/// </summary>
	public class SMDeactivationStartedEvent: BaseMessage
	{
        public static bool operator ==(SMDeactivationStartedEvent lhs, SMDeactivationStartedEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(SMDeactivationStartedEvent lhs, SMDeactivationStartedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as SMDeactivationStartedEvent) == (SMDeactivationStartedEvent)null) return false;
            if (!base.Equals(obj)) return false;
            SMDeactivationStartedEvent test = (SMDeactivationStartedEvent)obj;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	/// <summary>
	/// Field-free event; two instances are equal whenever their base state is.
	/// </summary>
	public class SMDeactivationCompleteEvent: BaseMessage
	{
        public static bool operator ==(SMDeactivationCompleteEvent lhs, SMDeactivationCompleteEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(SMDeactivationCompleteEvent lhs, SMDeactivationCompleteEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as SMDeactivationCompleteEvent) == (SMDeactivationCompleteEvent)null) return false;
            if (!base.Equals(obj)) return false;
            SMDeactivationCompleteEvent test = (SMDeactivationCompleteEvent)obj;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	/// <summary>
	/// Event carrying one status string.
	/// </summary>
	public class StartupStatusEvent: BaseMessage
	{
        public string status;

        public static bool operator ==(StartupStatusEvent lhs, StartupStatusEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(StartupStatusEvent lhs, StartupStatusEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as StartupStatusEvent) == (StartupStatusEvent)null) return false;
            if (!base.Equals(obj)) return false;
            StartupStatusEvent test = (StartupStatusEvent)obj;
            if (status != test.status) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// status is written even when null; no presence check is made.
			xmlWriter.WriteElementString("status",status);
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			status = GetElement(sXML,"status");
		}
	}
	/// <summary>
	/// Shutdown event with reboot and logoff flags.
	/// </summary>
	public class ShutdownStartedEvent: BaseMessage
	{
        /// <summary>
        /// reboot defaults to true and logoff to false for events built in code. Both are always
        /// written and always reassigned on read.
        /// </summary>
        public bool reboot = true;
        public bool logoff = false;

        public static bool operator ==(ShutdownStartedEvent lhs, ShutdownStartedEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(ShutdownStartedEvent lhs, ShutdownStartedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as ShutdownStartedEvent) == (ShutdownStartedEvent)null) return false;
            if (!base.Equals(obj)) return false;
            ShutdownStartedEvent test = (ShutdownStartedEvent)obj;
            if (!(reboot == test.reboot)) return false;
            if (!(logoff == test.logoff)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			WriteBoolElement(xmlWriter,"reboot",reboot);
			WriteBoolElement(xmlWriter,"logoff",logoff);
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			reboot = GetElementAsBool(sXML,"reboot");
			logoff = GetElementAsBool(sXML,"logoff");
		}
	}
	/// <summary>
	/// Field-free event; it has no serialization methods of its own.
	/// </summary>
	public class ClearStartedEvent: BaseMessage
	{
        public static bool operator ==(ClearStartedEvent lhs, ClearStartedEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(ClearStartedEvent lhs, ClearStartedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as ClearStartedEvent) == (ClearStartedEvent)null) return false;
            if (!base.Equals(obj)) return false;
            ClearStartedEvent test = (ClearStartedEvent)obj;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	/// <summary>
	/// Event naming the user whose contacts were registered.
	/// </summary>
	public class ContactsRegisteredEvent: BaseMessage
	{
        public string userName;

        public static bool operator ==(ContactsRegisteredEvent lhs, ContactsRegisteredEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(ContactsRegisteredEvent lhs, ContactsRegisteredEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as ContactsRegisteredEvent) == (ContactsRegisteredEvent)null) return false;
            if (!base.Equals(obj)) return false;
            ContactsRegisteredEvent test = (ContactsRegisteredEvent)obj;
            // User names are compared by string content; two null names count as equal.
            if (userName != test.userName) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("userName",userName);
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			userName = GetElement(sXML,"userName");
		}
	}
	/// <summary>
	/// Socket event with three integer fields, all written and read as decimal text in a fixed
	/// order.
	/// </summary>
	public class SocketConnectionEvent: BaseMessage
	{
        public int socketHandle;
        public int eventType;
        public int eventData;

        public static bool operator ==(SocketConnectionEvent lhs, SocketConnectionEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(SocketConnectionEvent lhs, SocketConnectionEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as SocketConnectionEvent) == (SocketConnectionEvent)null) return false;
            if (!base.Equals(obj)) return false;
            SocketConnectionEvent test = (SocketConnectionEvent)obj;
            // All three integers must match; the handle alone does not decide equality.
            if (!(socketHandle == test.socketHandle)) return false;
            if (!(eventType == test.eventType)) return false;
            if (!(eventData == test.eventData)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("socketHandle",Convert.ToString(socketHandle));
			xmlWriter.WriteElementString("eventType",Convert.ToString(eventType));
			xmlWriter.WriteElementString("eventData",Convert.ToString(eventData));
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			socketHandle = GetElementAsInt(sXML,"socketHandle");
			eventType = GetElementAsInt(sXML,"eventType");
			eventData = GetElementAsInt(sXML,"eventData");
		}
	}
	/// <summary>
	/// Registration change event with a contact string, an integer state, two boolean flags and an
	/// integer RegistrationContactEvent code.
	/// </summary>
	public class RegistrationStateChangeEvent: BaseMessage
	{
        public string contact;
        public int state;        
        public bool MultipleContactsRegistered;
        public int  RegistrationContactEvent;
		/// <summary>
		/// ActiveID starts true for events built in code, but DeserializeProperties always assigns
		/// it from the parsed element.
		/// </summary>
		public bool ActiveID = true;
        public static bool operator ==(RegistrationStateChangeEvent lhs, RegistrationStateChangeEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(RegistrationStateChangeEvent lhs, RegistrationStateChangeEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as RegistrationStateChangeEvent) == (RegistrationStateChangeEvent)null) return false;
            if (!base.Equals(obj)) return false;
            RegistrationStateChangeEvent test = (RegistrationStateChangeEvent)obj;
            // Five fields are compared in declaration order, and contact is compared by string
            // content.
            if (contact != test.contact) return false;
            if (!(state == test.state)) return false;            
            if (!(MultipleContactsRegistered == test.MultipleContactsRegistered)) return false;
            if (!(RegistrationContactEvent == test.RegistrationContactEvent)) return false;
            if (!(ActiveID == test.ActiveID)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override  void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("contact",contact);
			xmlWriter.WriteElementString("state",Convert.ToString(state));
			WriteBoolElement(xmlWriter,"MultipleContactsRegistered",MultipleContactsRegistered);
			// RegistrationContactEvent is an int written as decimal text between the two boolean
			// elements.
			xmlWriter.WriteElementString("RegistrationContactEvent",  Convert.ToString(RegistrationContactEvent));
			WriteBoolElement(xmlWriter,"ActiveID",ActiveID);
		}

    	public override void DeserializeProperties(string sXML)
        
		{
			// Element names here must match the casing used in SerializeProperties, including
			// MultipleContactsRegistered and ActiveID.
			contact = GetElement(sXML,"contact");
			state = GetElementAsInt(sXML,"state");
			MultipleContactsRegistered = GetElementAsBool(sXML, "MultipleContactsRegistered");
  			RegistrationContactEvent =  GetElementAsInt(sXML,"RegistrationContactEvent");
			ActiveID = GetElementAsBool(sXML,"ActiveID");
		}
	}
	/// <summary>
	/// Logoff request with two flags that both default to true and are both always written.
	/// </summary>
	public class LogoffRequest: BaseRequest
	{
        public bool forceLogoff = true;
        public bool userLogoff = true;

        public static bool operator ==(LogoffRequest lhs, LogoffRequest rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static bool operator !=(LogoffRequest lhs, LogoffRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as LogoffRequest) == (LogoffRequest)null) return false;
            if (!base.Equals(obj)) return false;
            LogoffRequest test = (LogoffRequest)obj;
            // Both flags must match; neither has a Specified companion, so there is no optional
            // state to compare.
            if (!(forceLogoff == test.forceLogoff)) return false;
            if (!(userLogoff == test.userLogoff)) return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Unlike LoginRequest, there is no gating here: both booleans go out through
            // WriteBoolElement on every call.
            WriteBoolElement(xmlWriter, "forceLogoff", forceLogoff);
            WriteBoolElement(xmlWriter, "userLogoff", userLogoff);
        }

        public override void DeserializeProperties(string sXML)
        {
            // Each flag is reassigned from GetElementAsBool, replacing the true default whether or
            // not its element was present.
            forceLogoff = GetElementAsBool(sXML, "forceLogoff");
            userLogoff = GetElementAsBool(sXML, "userLogoff");
        }
    }
}
