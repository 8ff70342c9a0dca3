/*
 * Response reporting application, call-server and license-server version details, two state flags,
 * an operation mode, a SIP contact and a list of ModuleInformation entries. Strings are written as
 * named elements, flags through WriteBoolElement, and modules as module elements inside a
 * moduleList wrapper. Parsing reads each back by name and collects modules in order. Equality
 * compares every scalar field and then the module arrays entry by entry.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
  public class VersionInformationResponse : BaseResponse
  {
		public string applicationVersion;
		public string callServerVersion;
		public string callServerAddress;
		public string callServerUserId;
		public string licenseServerVersion;
		public string licenseServerAddress;
		public string licensedProductId;
		public string licensedProductVersion;
		public bool licenseState;
		public bool registrationState;
		public string operationMode;
		public string sipContact;
		public ModuleInformation[] moduleList;
    public static bool operator == (VersionInformationResponse lhs, VersionInformationResponse rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (VersionInformationResponse lhs, VersionInformationResponse rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as VersionInformationResponse == null)
            return false;
        if (!base.Equals(obj))
            return false;

        VersionInformationResponse op = (VersionInformationResponse) obj;

				if (applicationVersion != op.applicationVersion) return false;
				if (callServerVersion != op.callServerVersion) return false;
				if (callServerAddress != op.callServerAddress) return false;
				if (callServerUserId != op.callServerUserId) return false;
				if (licenseServerVersion != op.licenseServerVersion) return false;
				if (licenseServerAddress != op.licenseServerAddress) return false;
				if (licensedProductId != op.licensedProductId) return false;
				if (licensedProductVersion != op.licensedProductVersion) return false;
				if (licenseState != op.licenseState) return false;
				if (registrationState != op.registrationState) return false;
				if (operationMode != op.operationMode) return false;
				if (sipContact != op.sipContact) return false;

				// Exactly one null array makes the responses unequal; both null counts as equal
				// and skips the loop.
				if ((moduleList == null && op.moduleList != null) ||
					(moduleList != null && op.moduleList == null))
				{
					return false;
				}
				if (moduleList != null && op.moduleList != null)
				{
					// Arrays must match in length and at each index, using ModuleInformation's !=,
					// so the same modules in a different order are unequal.
					if (moduleList.Length != op.moduleList.Length) return false;
					for (int i=0; i<moduleList.Length; i++)
					{
						if (moduleList[i] != op.moduleList[i]) return false;
					}
				}

        return true;
    }

    /// <summary>
    /// The hash ignores every field here, including the module list.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
			xmlWriter.WriteElementString("applicationVersion", applicationVersion);
			xmlWriter.WriteElementString("callServerVersion", callServerVersion);
			xmlWriter.WriteElementString("callServerAddress", callServerAddress);
			xmlWriter.WriteElementString("callServerUserId", callServerUserId);
			xmlWriter.WriteElementString("licenseServerVersion", licenseServerVersion);
			xmlWriter.WriteElementString("licenseServerAddress", licenseServerAddress);
			xmlWriter.WriteElementString("licensedProductId", licensedProductId);
			xmlWriter.WriteElementString("licensedProductVersion", licensedProductVersion);
      WriteBoolElement(xmlWriter, "licenseState", licenseState);
      WriteBoolElement(xmlWriter, "registrationState", registrationState);
			xmlWriter.WriteElementString("operationMode", operationMode);
			// sipContact is the only string left out when null; the other strings are always
			// written.
			if (sipContact != null)
			{
				xmlWriter.WriteElementString("sipContact", sipContact);
			}
			if (moduleList != null)
			{
				xmlWriter.WriteStartElement(null, "moduleList", null);
				foreach (ModuleInformation st in moduleList)
				{
					// Null entries are skipped, so an array of three with one null entry produces
					// two module elements.
					if (st == null) continue;
					xmlWriter.WriteStartElement(null, "module", null);
					st.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
				// Closes moduleList; an array holding only nulls still yields an empty moduleList
				// element.
				xmlWriter.WriteEndElement();
			}

    }

    public override void DeserializeProperties (string sXML)
    {
			string subXML = "";
			string moduleListXML;
			int idx;
			// Gathers parsed modules before the final array size is known.
			ArrayList alist = new ArrayList ();
			applicationVersion = GetElement (sXML, "applicationVersion"); ;
			callServerVersion = GetElement (sXML, "callServerVersion"); ;
			callServerAddress = GetElement (sXML, "callServerAddress"); ;
			callServerUserId = GetElement (sXML, "callServerUserId"); ;
			licenseServerVersion = GetElement (sXML, "licenseServerVersion"); ;
			licenseServerAddress = GetElement (sXML, "licenseServerAddress"); ;
			licensedProductId = GetElement (sXML, "licensedProductId"); ;
			licensedProductVersion = GetElement (sXML, "licensedProductVersion"); ;
      licenseState = GetElementAsBool(sXML, "licenseState");
      registrationState = GetElementAsBool(sXML, "registrationState");
			operationMode = GetElement (sXML, "operationMode"); ;
			sipContact = GetElement (sXML, "sipContact"); ;
			idx = 0;
			alist.Clear ();
			// Modules are searched only within the moduleList text, not the whole message.
			moduleListXML = GetElement (sXML, "moduleList");
			// idx is passed by ref so each call can resume after the previous module; the loop
			// stops at the first empty result.
			subXML = GetElement(moduleListXML, "module", ref idx);
			while (subXML != "")
			{
				ModuleInformation inf = new ModuleInformation ();
				inf.DeserializeProperties(subXML);
				alist.Add (inf);
				subXML = GetElement(moduleListXML, "module", ref idx);
			}
			// With no modules found, moduleList is not assigned and keeps its previous value, null
			// on a new instance.
			if (alist.Count > 0)
			{
				// Copied in list order, so modules keep the order they appeared in the XML.
				moduleList = new ModuleInformation[alist.Count];
				for (int il=0; il<alist.Count; il++)
				{
					moduleList[il] = (ModuleInformation)alist[il];
				}
			}

    }


	}
}
