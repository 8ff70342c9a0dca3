/*
 * Defines the XML message objects for user modes, their devices and user addresses. Each type
 * writes its public fields as child elements through an XmlTextWriter and reads them back from an
 * XML string with the base class's GetElement helpers. UserMode nests UserDevice elements, which
 * in turn nest UserAddress elements, so serializing or parsing a mode walks down that tree. Each
 * nested object writes only its own children, inside a wrapper element that its parent opens and
 * closes. The request classes carry the parameters of single operations, while the response
 * classes declare no fields and rely wholly on their base classes. Every type defines == and !=
 * through Equals, which checks the base class first, then compares fields one by one and arrays
 * element by element in order.
 */
using System;
using System.Collections;
using System.Xml;


namespace SparkManager
{
    /// <summary>
    /// A device with six string fields and an optional list of addresses. UserMode keeps these in
    /// its devices array and writes each one inside its own devices element.
    /// </summary>
    public class UserDevice : XMLObject
    {
        public string id;
        public string modeid;
        public string label;
        public string state;
        public string description;
        public string type;
        /// <summary>
        /// May be null. Serialization skips null entries, and deserialization assigns a new array
        /// only when at least one addresses element is found.
        /// </summary>
        public UserAddress[] addresses;

        /// <summary>
        /// Both operands are cast to object so the null checks don't call this operator again. Two
        /// nulls are equal and one null is not; otherwise the result is Equals on the left operand.
        /// </summary>
        public static bool operator == (UserDevice lhs, UserDevice rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree, including on nulls.
        /// </summary>
        public static bool operator != (UserDevice lhs, UserDevice rhs) 
        {
            return !(lhs == rhs);
        }
        /// <summary>
        /// Compares in declaration order and returns false at the first difference. The string
        /// fields compare by content, since string's != compares values, not references.
        /// </summary>
        public override bool Equals (System.Object obj)         
        {
            // Uses this class's == against null, which is true both for a null obj and for an obj
            // of another type, so either one returns false here.
            if((obj as UserDevice) == null) { return false; }
            // Inherited state must match before any field of this class is examined.
            if(!base.Equals(obj)) { return false; }
            UserDevice eqObj = (UserDevice)obj;

            if(id != eqObj.id) { return false; }
            if(modeid != eqObj.modeid) { return false; }
            if(label != eqObj.label) { return false; }
            if(state != eqObj.state) { return false; }
            if(description != eqObj.description) { return false; }
            if(type != eqObj.type) { return false; }
            // A null array and a non-null one are unequal even when the non-null one is empty. For
            // example, null against a zero-length array returns false.
            if(((addresses == null) && (eqObj.addresses != null))
                ||((addresses != null) && (eqObj.addresses == null))) { return false; }
            if((addresses != null) && (eqObj.addresses != null))
            {
                // Addresses are compared position by position, so the same addresses in a
                // different order make the devices unequal.
                if(addresses.Length != eqObj.addresses.Length) { return false; }
                for(int i = 0; i < addresses.Length; i++)
                {
                    if(addresses[i] != eqObj.addresses[i]) { return false; }
                }
            }
            return true;
        }
        /// <summary>
        /// Delegates wholly to the base class; no field declared in this class feeds into the hash.
        /// </summary>
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Writes the six scalar fields as child elements in a fixed order, then one addresses
        /// element per non-null address, each holding that address's own children. The element
        /// enclosing all of these is opened by the caller, as UserMode does for devices.
        /// </summary>
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            xmlWriter.WriteElementString("id",id);
            xmlWriter.WriteElementString("modeid",modeid);
            xmlWriter.WriteElementString("label",label);
            xmlWriter.WriteElementString("state",state);
            xmlWriter.WriteElementString("description",description);
            xmlWriter.WriteElementString("type",type);
            if(addresses != null) 
            {
                foreach(UserAddress obj in addresses) 
                {
                    // Null entries are dropped. An array like [a, null, b] is written as two
                    // addresses elements and reads back as a two-item array.
                    if(obj == null) { continue; }
                    // With a null prefix and namespace, the wrapper is a plain addresses element
                    // with no namespace.
                    xmlWriter.WriteStartElement(null, "addresses", null);
                    obj.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }
        /// <summary>
        /// Reads each scalar field with GetElement, then gathers every addresses element by calling
        /// GetElement with a shared counter until it returns an empty string. Each fragment found
        /// is parsed into a new UserAddress.
        /// </summary>
        public override void DeserializeProperties (string sXML) 
        {
            ArrayList dList = new ArrayList();
            string sList = "";
            int iCnt;

            id = base.GetElement(sXML,"id");
            modeid = base.GetElement(sXML,"modeid");
            label = base.GetElement(sXML,"label");
            state = base.GetElement(sXML,"state");
            description = base.GetElement(sXML,"description");
            type = base.GetElement(sXML,"type");
            // iCnt is passed by ref and starts at zero. The loop depends on each call advancing it
            // to the next addresses element, since an empty result is the only thing that ends the
            // loop.
            iCnt = 0;
            dList.Clear();
            sList = base.GetElement(sXML,"addresses",ref iCnt);
            // The scan stops at the first empty result; if there are no addresses elements, dList
            // stays empty.
            while(sList != "") 
            {
                UserAddress dObj = new UserAddress();
                dObj.DeserializeProperties(sList);
                dList.Add(dObj);
                sList = base.GetElement(sXML,"addresses",ref iCnt);
            }
            // When nothing was found, addresses is left as it was rather than being set to null,
            // so an object that is parsed again keeps its earlier array.
            if(dList.Count > 0) 
            {
                addresses = new UserAddress[dList.Count];
                for(int i = 0;i < dList.Count;i++) 
                {
                    addresses[i] = (UserAddress)dList[i];
                }
            }
        }
    }

    /// <summary>
    /// A user mode holding identity and version strings, three flags, the primary station settings,
    /// its devices, the phones to ring and a call-block setting. UpdateUserModeRequest carries one
    /// of these inside a userMode element.
    /// </summary>
    public class UserMode : XMLObject
    {
        public string id;
        public string rowVersion;
        public string modeType;
        /// <summary>
        /// These flags go through WriteBoolElement and GetElementAsBool rather than plain strings,
        /// so their text form is set by those base helpers.
        /// </summary>
        public bool builtin;
        public bool active;
        public bool ringOffPbxExt;
        public string label;
        public string note;
        /// <summary>
        /// Stored as an enum but written and read as a name through StationMode's conversion
        /// methods.
        /// </summary>
        public StationMode.TYPE primaryStationMode;
        public string primaryStationClient;
        public string primaryStationAddress;
        public UserDevice[] devices;
        /// <summary>
        /// Kept and serialized as its own value. Nothing here derives it from ringPhones' length,
        /// so the two can differ.
        /// </summary>
        public int ringPhonesCount;
        /// <summary>
        /// Each string becomes its own ringPhones element. Unlike devices, the entries are written
        /// without a null check.
        /// </summary>
        public string[] ringPhones;
        /// <summary>
        /// Like primaryStationMode, converted to and from a name, here through CallBlock.
        /// </summary>
        public CallBlock.TYPE block;

        public static bool operator == (UserMode lhs, UserMode rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (UserMode lhs, UserMode rhs) 
        {
            return !(lhs == rhs);
        }
        /// <summary>
        /// Devices are compared with UserDevice's !=, which treats two null entries as equal and
        /// otherwise falls through to UserDevice.Equals, including that class's address comparison.
        /// </summary>
        public override bool Equals (System.Object obj)         
        {
            if((obj as UserMode) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            UserMode eqObj = (UserMode)obj;

            if(id != eqObj.id) { return false; }
            if(rowVersion != eqObj.rowVersion) { return false; }
            if(modeType != eqObj.modeType) { return false; }
            if(builtin != eqObj.builtin) { return false; }
            if(active != eqObj.active) { return false; }
            if(ringOffPbxExt != eqObj.ringOffPbxExt) { return false; }
            if(label != eqObj.label) { return false; }
            if(note != eqObj.note) { return false; }
            if(primaryStationMode != eqObj.primaryStationMode) { return false; }
            if(primaryStationClient != eqObj.primaryStationClient) { return false; }
            if(primaryStationAddress != eqObj.primaryStationAddress) { return false; }
            if(((devices == null) && (eqObj.devices != null))
                ||((devices != null) && (eqObj.devices == null))) { return false; }
            if((devices != null) && (eqObj.devices != null))
            {
                if(devices.Length != eqObj.devices.Length) { return false; }
                for(int i = 0; i < devices.Length; i++)
                {
                    if(devices[i] != eqObj.devices[i]) { return false; }
                }
            }
            // The count is compared separately from the array, so two modes with the same phones
            // but different counts are unequal.
            if(ringPhonesCount != eqObj.ringPhonesCount) { return false; }
            if(((ringPhones == null) && (eqObj.ringPhones != null))
                ||((ringPhones != null) && (eqObj.ringPhones == null))) { return false; }
            if((ringPhones != null) && (eqObj.ringPhones != null))
            {
                if(ringPhones.Length != eqObj.ringPhones.Length) { return false; }
                for(int i = 0; i < ringPhones.Length; i++)
                {
                    // Phones are compared by content and by position, so reordering the list makes
                    // the modes unequal.
                    if(ringPhones[i] != eqObj.ringPhones[i]) { return false; }
                }
            }
            if(block != eqObj.block) { return false; }
            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Writes fields in a fixed sequence: scalars, flags, label and note, the primary station
        /// trio, one devices element per non-null device, the count, one ringPhones element per
        /// string, then block.
        /// </summary>
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            xmlWriter.WriteElementString("id",id);
            xmlWriter.WriteElementString("rowVersion",rowVersion);
            xmlWriter.WriteElementString("modeType",modeType);
            WriteBoolElement(xmlWriter, "builtin", builtin);
            WriteBoolElement(xmlWriter, "active", active);
            WriteBoolElement(xmlWriter, "ringOffPbxExt", ringOffPbxExt);
            xmlWriter.WriteElementString("label",label);
            xmlWriter.WriteElementString("note",note);
            // This name is turned back into an enum with GetTypeFromName in DeserializeProperties,
            // so a value survives the round trip only if the two mappings match.
            xmlWriter.WriteElementString("primaryStationMode",StationMode.GetNameFromType(primaryStationMode));
            xmlWriter.WriteElementString("primaryStationClient",primaryStationClient);
            xmlWriter.WriteElementString("primaryStationAddress",primaryStationAddress);
            if(devices != null) 
            {
                foreach(UserDevice obj in devices) 
                {
                    if(obj == null) { continue; }
                    xmlWriter.WriteStartElement(null, "devices", null);
                    obj.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            // Convert.ToString renders the count as decimal text (for example, 3 becomes "3"),
            // which DeserializeProperties reads back with GetElementAsInt.
            xmlWriter.WriteElementString("ringPhonesCount",Convert.ToString(ringPhonesCount));
            if(ringPhones != null) 
            {
                foreach(string str in ringPhones) {
                    xmlWriter.WriteElementString("ringPhones",str);
                }
            }
            xmlWriter.WriteElementString("block",CallBlock.GetNameFromType(block));
        }
        /// <summary>
        /// Rebuilds the mode from an XML fragment in this order: scalars and flags, then all
        /// devices elements as UserDevice objects, then the count, then all ringPhones strings, and
        /// finally the block name.
        /// </summary>
        public override void DeserializeProperties (string sXML) 
        {
            ArrayList dList = new ArrayList();
            string sList = "";
            int iCnt;

            id = base.GetElement(sXML,"id");
            rowVersion = base.GetElement(sXML,"rowVersion");
            modeType = base.GetElement(sXML,"modeType");
            builtin = base.GetElementAsBool(sXML,"builtin");
            active = base.GetElementAsBool(sXML,"active");
            ringOffPbxExt = base.GetElementAsBool(sXML,"ringOffPbxExt");
            label = base.GetElement(sXML,"label");
            note = base.GetElement(sXML,"note");
            primaryStationMode = StationMode.GetTypeFromName(base.GetElement(sXML,"primaryStationMode"));
            primaryStationClient = base.GetElement(sXML,"primaryStationClient");
            primaryStationAddress = base.GetElement(sXML,"primaryStationAddress");
            // The counter and the list are reset before each repeated element, because the same
            // iCnt and dList serve both the devices scan and the ringPhones scan.
            iCnt = 0;
            dList.Clear();
            sList = base.GetElement(sXML,"devices",ref iCnt);
            while(sList != "") 
            {
                UserDevice dObj = new UserDevice();
                // Each device parses its own fragment, including its nested addresses.
                dObj.DeserializeProperties(sList);
                dList.Add(dObj);
                sList = base.GetElement(sXML,"devices",ref iCnt);
            }
            if(dList.Count > 0) 
            {
                devices = new UserDevice[dList.Count];
                for(int i = 0;i < dList.Count;i++) 
                {
                    devices[i] = (UserDevice)dList[i];
                }
            }
            // Read from its own element, not counted from the ringPhones elements that follow.
            ringPhonesCount = base.GetElementAsInt(sXML,"ringPhonesCount");
            iCnt = 0;
            dList.Clear();
            sList = base.GetElement(sXML, "ringPhones", ref iCnt);
            // Each non-empty fragment is kept as it is as a phone string. As with devices, an
            // empty result ends the scan, and a mode with no ringPhones elements keeps its prior
            // array.
            while(sList != "") 
            {
                string dObj = sList;
                dList.Add(dObj);
                sList = base.GetElement(sXML,"ringPhones",ref iCnt);
            }
            if(dList.Count > 0) 
            {
                ringPhones = new string[dList.Count];
                for(int i = 0; i < dList.Count; i++) 
                {
                    ringPhones[i] = (string)dList[i];
                }
            }
            block = CallBlock.GetTypeFromName(base.GetElement(sXML,"block"));
        }
    }

    /// <summary>
    /// A request with no fields of its own. Its equality and hash rest entirely on BaseRequest, and
    /// it adds no serialization override.
    /// </summary>
    public class GetAllUserModesRequest : BaseRequest
    {

        public static bool operator == (GetAllUserModesRequest lhs, GetAllUserModesRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (GetAllUserModesRequest lhs, GetAllUserModesRequest rhs) 
        {
            return !(lhs == rhs);
        }
        /// <summary>
        /// Once the type matches and base.Equals agrees, there is nothing left to compare, so any
        /// two of these with equal base parts are equal.
        /// </summary>
        public override bool Equals (System.Object obj)         
        {
            if((obj as GetAllUserModesRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            GetAllUserModesRequest eqObj = (GetAllUserModesRequest)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Declares no fields; whatever it carries comes from BaseResponse, which also decides equality
    /// and hashing.
    /// </summary>
    public class GetAllUserModesResponse : BaseResponse
    {

        public static bool operator == (GetAllUserModesResponse lhs, GetAllUserModesResponse rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (GetAllUserModesResponse lhs, GetAllUserModesResponse rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as GetAllUserModesResponse) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            GetAllUserModesResponse eqObj = (GetAllUserModesResponse)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Carries one UserMode, wrapped in a userMode element.
    /// </summary>
    public class UpdateUserModeRequest : BaseRequest
    {
        public UserMode userMode;

        public static bool operator == (UpdateUserModeRequest lhs, UpdateUserModeRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (UpdateUserModeRequest lhs, UpdateUserModeRequest rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as UpdateUserModeRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            UpdateUserModeRequest eqObj = (UpdateUserModeRequest)obj;

            // Uses UserMode's !=, so two requests whose userMode is null are equal, while a null
            // one against a set one is not.
            if(userMode != eqObj.userMode) { return false; }
            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Writes nothing when userMode is null, so the message then has no userMode element at
        /// all.
        /// </summary>
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            if (userMode != null)
            {
                xmlWriter.WriteStartElement(null, "userMode", null);
                userMode.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Builds a UserMode only when GetElement returns a non-empty fragment; otherwise userMode
        /// is left untouched.
        /// </summary>
        public override void DeserializeProperties (string sXML) 
        {
            string element;
            element = base.GetElement(sXML, "userMode");
            if (element != "")
            {
                userMode = new UserMode();
                userMode.DeserializeProperties(element);
            }
        }
    }

    /// <summary>
    /// Declares no fields. == and != still go through Equals, which checks only the type and the
    /// base class.
    /// </summary>
    public class UpdateUserModeResponse : BaseResponse
    {

        public static bool operator == (UpdateUserModeResponse lhs, UpdateUserModeResponse rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (UpdateUserModeResponse lhs, UpdateUserModeResponse rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as UpdateUserModeResponse) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            UpdateUserModeResponse eqObj = (UpdateUserModeResponse)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Carries a single mode identifier string, written as one modeId element.
    /// </summary>
    public class ActivateUserModeRequest : BaseRequest
    {
        public string modeId;

        public static bool operator == (ActivateUserModeRequest lhs, ActivateUserModeRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (ActivateUserModeRequest lhs, ActivateUserModeRequest rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as ActivateUserModeRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            ActivateUserModeRequest eqObj = (ActivateUserModeRequest)obj;

            // Compared by string content; a null modeId equals only another null.
            if(modeId != eqObj.modeId) { return false; }
            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            xmlWriter.WriteElementString("modeId",modeId);
        }
        public override void DeserializeProperties (string sXML) 
        {
            // The element name is modeId with a capital I, which differs from UserDevice's modeid;
            // GetElement is given exactly this spelling.
            modeId = base.GetElement(sXML,"modeId");
        }
    }

    /// <summary>
    /// A response with no fields, so two instances differ only in what BaseResponse compares.
    /// </summary>
    public class ActivateUserModeResponse : BaseResponse
    {

        public static bool operator == (ActivateUserModeResponse lhs, ActivateUserModeResponse rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (ActivateUserModeResponse lhs, ActivateUserModeResponse rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as ActivateUserModeResponse) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            ActivateUserModeResponse eqObj = (ActivateUserModeResponse)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Carries a station mode with its client and address, the same trio UserMode keeps as its
    /// primary station fields, but under the element names stationMode, stationClient and
    /// stationAddress.
    /// </summary>
    public class SetOutgoingCallSettingsRequest : BaseRequest
    {
        public StationMode.TYPE stationMode;
        public string stationClient;
        public string stationAddress;

        public static bool operator == (SetOutgoingCallSettingsRequest lhs, SetOutgoingCallSettingsRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (SetOutgoingCallSettingsRequest lhs, SetOutgoingCallSettingsRequest rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as SetOutgoingCallSettingsRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            SetOutgoingCallSettingsRequest eqObj = (SetOutgoingCallSettingsRequest)obj;

            // The enum compares by value and the two strings by content, returning false at the
            // first mismatch.
            if(stationMode != eqObj.stationMode) { return false; }
            if(stationClient != eqObj.stationClient) { return false; }
            if(stationAddress != eqObj.stationAddress) { return false; }
            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            // Written as a name using the same StationMode conversion as UserMode, so both
            // messages produce the same text for the same enum value.
            xmlWriter.WriteElementString("stationMode",StationMode.GetNameFromType(stationMode));
            xmlWriter.WriteElementString("stationClient",stationClient);
            xmlWriter.WriteElementString("stationAddress",stationAddress);
        }
        public override void DeserializeProperties (string sXML) 
        {
            // The element text is converted back to the enum before being stored; the two strings
            // are stored exactly as GetElement returns them.
            stationMode = StationMode.GetTypeFromName(base.GetElement(sXML,"stationMode"));
            stationClient = base.GetElement(sXML,"stationClient");
            stationAddress = base.GetElement(sXML,"stationAddress");
        }
    }

    /// <summary>
    /// Declares nothing beyond BaseResponse; its Equals adds only the type check.
    /// </summary>
    public class SetOutgoingCallSettingsResponse : BaseResponse
    {

        public static bool operator == (SetOutgoingCallSettingsResponse lhs, SetOutgoingCallSettingsResponse rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (SetOutgoingCallSettingsResponse lhs, SetOutgoingCallSettingsResponse rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as SetOutgoingCallSettingsResponse) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            SetOutgoingCallSettingsResponse eqObj = (SetOutgoingCallSettingsResponse)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Carries a ring phone list and the ringOffPbxExt flag, the same pair UserMode holds, but
    /// without a count field.
    /// </summary>
    public class SetRingPhonesSettingsRequest : BaseRequest
    {
        public string[] ringPhones;
        public bool ringOffPbxExt;

        public static bool operator == (SetRingPhonesSettingsRequest lhs, SetRingPhonesSettingsRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (SetRingPhonesSettingsRequest lhs, SetRingPhonesSettingsRequest rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as SetRingPhonesSettingsRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            SetRingPhonesSettingsRequest eqObj = (SetRingPhonesSettingsRequest)obj;

            // An absent list and an empty list are told apart: null against new string[0] makes
            // the requests unequal.
            if(((ringPhones == null) && (eqObj.ringPhones != null))
                ||((ringPhones != null) && (eqObj.ringPhones == null))) { return false; }
            if((ringPhones != null) && (eqObj.ringPhones != null))
            {
                if(ringPhones.Length != eqObj.ringPhones.Length) { return false; }
                for(int i = 0; i < ringPhones.Length; i++)
                {
                    if(ringPhones[i] != eqObj.ringPhones[i]) { return false; }
                }
            }
            if(ringOffPbxExt != eqObj.ringOffPbxExt) { return false; }
            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Writes one ringPhones element per string, then the flag. A null list writes no
        /// ringPhones elements and reads back with ringPhones unset.
        /// </summary>
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            if(ringPhones != null) 
            {
                foreach(string str in ringPhones) {
                    xmlWriter.WriteElementString("ringPhones",str);
                }
            }
            WriteBoolElement(xmlWriter, "ringOffPbxExt", ringOffPbxExt);
        }
        /// <summary>
        /// Collects ringPhones elements in document order with the same counter-driven GetElement
        /// loop UserMode uses, then reads the flag.
        /// </summary>
        public override void DeserializeProperties (string sXML) 
        {
            ArrayList dList = new ArrayList();
            string sList = "";
            int iCnt;

            iCnt = 0;
            dList.Clear();
            sList = base.GetElement(sXML, "ringPhones", ref iCnt);
            while(sList != "") 
            {
                string dObj = sList;
                dList.Add(dObj);
                sList = base.GetElement(sXML,"ringPhones",ref iCnt);
            }
            // When no phones are found, the array stays null on a fresh object, and Equals then
            // treats it as different from an empty array.
            if(dList.Count > 0) 
            {
                ringPhones = new string[dList.Count];
                for(int i = 0; i < dList.Count; i++) 
                {
                    ringPhones[i] = (string)dList[i];
                }
            }
            ringOffPbxExt = base.GetElementAsBool(sXML,"ringOffPbxExt");
        }
    }

    /// <summary>
    /// Another field-less response; its equality rests entirely on the type check and BaseResponse.
    /// </summary>
    public class SetRingPhonesSettingsResponse : BaseResponse
    {

        public static bool operator == (SetRingPhonesSettingsResponse lhs, SetRingPhonesSettingsResponse rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (SetRingPhonesSettingsResponse lhs, SetRingPhonesSettingsResponse rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as SetRingPhonesSettingsResponse) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            SetRingPhonesSettingsResponse eqObj = (SetRingPhonesSettingsResponse)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Carries only the block setting, written as its CallBlock name under the element name block,
    /// the same name UserMode uses.
    /// </summary>
    public class SetCallBlockSettingsRequest : BaseRequest
    {
        public CallBlock.TYPE block;

        public static bool operator == (SetCallBlockSettingsRequest lhs, SetCallBlockSettingsRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (SetCallBlockSettingsRequest lhs, SetCallBlockSettingsRequest rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as SetCallBlockSettingsRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            SetCallBlockSettingsRequest eqObj = (SetCallBlockSettingsRequest)obj;

            if(block != eqObj.block) { return false; }
            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            // Produces the same element text as a mode's block element for the same enum value.
            xmlWriter.WriteElementString("block",CallBlock.GetNameFromType(block));
        }
        public override void DeserializeProperties (string sXML) 
        {
            // The enum is rebuilt from whatever text GetElement finds under block, so the name
            // mapping in CallBlock decides the result.
            block = CallBlock.GetTypeFromName(base.GetElement(sXML,"block"));
        }
    }

    /// <summary>
    /// Declares no fields; all of its content and equality come from BaseResponse.
    /// </summary>
    public class SetCallBlockSettingsResponse : BaseResponse
    {

        public static bool operator == (SetCallBlockSettingsResponse lhs, SetCallBlockSettingsResponse rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (SetCallBlockSettingsResponse lhs, SetCallBlockSettingsResponse rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as SetCallBlockSettingsResponse) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            SetCallBlockSettingsResponse eqObj = (SetCallBlockSettingsResponse)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Declares no fields, so nothing beyond the base state distinguishes two of these requests.
    /// </summary>
    public class GetAllUserAddressesRequest : BaseRequest
    {

        public static bool operator == (GetAllUserAddressesRequest lhs, GetAllUserAddressesRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (GetAllUserAddressesRequest lhs, GetAllUserAddressesRequest rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as GetAllUserAddressesRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            GetAllUserAddressesRequest eqObj = (GetAllUserAddressesRequest)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Adds nothing to BaseResponse; == falls through to a type check plus base.Equals.
    /// </summary>
    public class GetAllUserAddressesResponse : BaseResponse
    {

        public static bool operator == (GetAllUserAddressesResponse lhs, GetAllUserAddressesResponse rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (GetAllUserAddressesResponse lhs, GetAllUserAddressesResponse rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as GetAllUserAddressesResponse) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            GetAllUserAddressesResponse eqObj = (GetAllUserAddressesResponse)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Carries one UserAddress nested inside a userAddress element. UpdateUserAddressRequest has
    /// the same shape and element name, so the two produce the same child XML for the same address.
    /// </summary>
    public class AddUserAddressRequest : BaseRequest
    {
        public UserAddress userAddress;

        public static bool operator == (AddUserAddressRequest lhs, AddUserAddressRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (AddUserAddressRequest lhs, AddUserAddressRequest rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as AddUserAddressRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            AddUserAddressRequest eqObj = (AddUserAddressRequest)obj;

            if(userAddress != eqObj.userAddress) { return false; }
            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Leaves out the wrapper entirely when userAddress is null, rather than writing an empty
        /// element.
        /// </summary>
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            if (userAddress != null)
            {
                xmlWriter.WriteStartElement(null, "userAddress", null);
                userAddress.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Only a non-empty userAddress fragment yields a new UserAddress; a missing one leaves the
        /// field as it was.
        /// </summary>
        public override void DeserializeProperties (string sXML) 
        {
            string element;
            element = base.GetElement(sXML, "userAddress");
            if (element != "")
            {
                userAddress = new UserAddress();
                userAddress.DeserializeProperties(element);
            }
        }
    }

    /// <summary>
    /// A response with no fields of its own; two instances compare equal whenever their base parts
    /// do.
    /// </summary>
    public class AddUserAddressResponse : BaseResponse
    {

        public static bool operator == (AddUserAddressResponse lhs, AddUserAddressResponse rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (AddUserAddressResponse lhs, AddUserAddressResponse rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as AddUserAddressResponse) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            AddUserAddressResponse eqObj = (AddUserAddressResponse)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Same layout as AddUserAddressRequest: a single UserAddress inside a userAddress element.
    /// </summary>
    public class UpdateUserAddressRequest : BaseRequest
    {
        public UserAddress userAddress;

        public static bool operator == (UpdateUserAddressRequest lhs, UpdateUserAddressRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (UpdateUserAddressRequest lhs, UpdateUserAddressRequest rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as UpdateUserAddressRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            UpdateUserAddressRequest eqObj = (UpdateUserAddressRequest)obj;

            // Null on both sides counts as equal, because the check goes through UserAddress's
            // operator rather than a field-by-field comparison here.
            if(userAddress != eqObj.userAddress) { return false; }
            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// The address writes its own child elements; this method only opens and closes the wrapper
        /// around them.
        /// </summary>
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            if (userAddress != null)
            {
                xmlWriter.WriteStartElement(null, "userAddress", null);
                userAddress.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// The fragment inside userAddress is handed to a new UserAddress to parse; an empty result
        /// creates no object.
        /// </summary>
        public override void DeserializeProperties (string sXML) 
        {
            string element;
            element = base.GetElement(sXML, "userAddress");
            if (element != "")
            {
                userAddress = new UserAddress();
                userAddress.DeserializeProperties(element);
            }
        }
    }

    /// <summary>
    /// Declares no fields; its Equals stops after the type check and base.Equals.
    /// </summary>
    public class UpdateUserAddressResponse : BaseResponse
    {

        public static bool operator == (UpdateUserAddressResponse lhs, UpdateUserAddressResponse rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (UpdateUserAddressResponse lhs, UpdateUserAddressResponse rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as UpdateUserAddressResponse) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            UpdateUserAddressResponse eqObj = (UpdateUserAddressResponse)obj;

            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Identifies an address by its id string alone, written as a userAddressId element rather than
    /// as a nested UserAddress.
    /// </summary>
    public class RemoveUserAddressRequest : BaseRequest
    {
        public string userAddressId;

        public static bool operator == (RemoveUserAddressRequest lhs, RemoveUserAddressRequest rhs) 
        {
            if ((object)lhs == null && (object)rhs == null) { return true; }
            if ((object)lhs == null || (object)rhs == null) { return false; }
            return lhs.Equals(rhs);
        }
        public static bool operator != (RemoveUserAddressRequest lhs, RemoveUserAddressRequest rhs) 
        {
            return !(lhs == rhs);
        }
        public override bool Equals (System.Object obj)         
        {
            if((obj as RemoveUserAddressRequest) == null) { return false; }
            if(!base.Equals(obj)) { return false; }
            RemoveUserAddressRequest eqObj = (RemoveUserAddressRequest)obj;

            if(userAddressId != eqObj.userAddressId) { return false; }
            return true;
        }
        public override int GetHashCode () 
        {
            return base.GetHashCode();
        }
        public override void SerializeProperties (XmlTextWriter xmlWriter) 
        {
            // Only the identifier is written; no address fields travel with this request.
            xmlWriter.WriteElementString("userAddressId",userAddressId);
        }
        public override void DeserializeProperties (string sXML) 
        {
            // Stores the userAddressId text exactly as GetElement returns it.
            userAddressId = base.GetElement(sXML,"userAddressId");
        }
    }
}
