/*
 * Defines the XML-serialized request, response and event messages for fetching contact details,
 * searching users, VIP tagging, contact-list change notices, cache and timer signals, and contact
 * data rules. Every class overrides Equals, pairs it with static == and != operators, and compares
 * its own fields only after the base comparison passes. Classes with fields override
 * SerializeProperties to write them as child elements through an XmlTextWriter, and
 * DeserializeProperties to read them back from an XML string with the inherited GetElement
 * helpers. The element names used in the two methods of a class must stay identical for a round
 * trip. Repeated values are read by calling GetElement with a shared position until it returns an
 * empty string, collecting matches in an ArrayList and then copying them into a typed array.
 */
using System;
using System.Xml;

namespace SparkManager
{
    using System.Collections;

    /// <summary>
    /// Request carrying a list of string identifiers, written as repeated sibling elements with no
    /// wrapping element.
    /// </summary>
    public class FetchContactDetailsRequest : BaseRequest
    {
        /// <summary>
        /// Null and an empty array both serialize to no elements, but Equals treats them as
        /// different. An empty array sent this way therefore reads back into a new instance as
        /// null.
        /// </summary>
        public string[] ids;

        /// <summary>
        /// Both operands are cast to object so the null checks use reference comparison instead of
        /// re-entering this operator. Two nulls are equal, one null is unequal, and otherwise
        /// Equals decides.
        /// </summary>
        public static bool operator==(FetchContactDetailsRequest lhs, FetchContactDetailsRequest rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        /// <summary>
        /// Defined as the negation of == so the two operators can never disagree.
        /// </summary>
        public static bool operator!=(FetchContactDetailsRequest lhs, FetchContactDetailsRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            // This goes through this class's own == with null on one side, which returns before
            // calling Equals, so there is no recursion. Null or an object of an unrelated type
            // gives false, while an instance of a subclass passes this check.
            if ((obj as FetchContactDetailsRequest) == null)
                return false;

            // Inherited fields are compared first, so the ids comparison only runs once the base
            // parts already match.
            if (!base.Equals(obj))
                return false;

            FetchContactDetailsRequest a = (FetchContactDetailsRequest)obj;

            // Exactly one null array means unequal; when both are null, control falls through to
            // return true.
            if ((this.ids == null && a.ids != null) || (this.ids != null && a.ids == null))
            {
                return false;
            }
            else
            if (this.ids != null && a.ids != null)
            {
                // Arrays match only with the same length and the same string at every index, so
                // order matters: {"a","b"} differs from {"b","a"}. The string != compares by
                // value, not by reference.
                if (this.ids.Length != a.ids.Length)
                    return false;
                for (int i = 0; i < this.ids.Length; i++)
                {
                    if (this.ids[i] != a.ids[i])
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns only the base hash and ignores ids, so messages that differ only in ids get the
        /// same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        /// <summary>
        /// Writes one ids element per string in array order; a null array writes nothing.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (this.ids != null)
            {
                foreach (String value in this.ids)
                {
                    xmlWriter.WriteElementString("ids", value);
                }
            }
        }

        public override void DeserializeProperties(String sXML)
        {
            int pos;
            String element;

            // Matches are gathered in an ArrayList because their count is unknown until the scan
            // ends.
            ArrayList list = new ArrayList();

            // pos starts at zero and is passed by ref, so each GetElement call resumes after the
            // previous match instead of finding the first one again.
            pos = 0;
            list.Clear();
            element = this.GetElement(sXML, "ids", ref pos);
            // The empty string is the end marker. An ids element whose content comes back empty
            // therefore also stops the loop, and any later ids are not read.
            while (element != "")
            {
                String value = element;
                list.Add(value);
                element = this.GetElement(sXML, "ids", ref pos);
            }
            // With no matches, ids keeps whatever it held before instead of being reset.
            if (list.Count > 0)
            {
                this.ids = new String[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.ids[i] = (String)(list[i]);
                }
            }
        }
    } // End of class FetchContactDetailsRequest

    /// <summary>
    /// Adds no fields and no serialization overrides, so its equality and XML form come entirely
    /// from BaseResponse.
    /// </summary>
    public class FetchContactDetailsResponse : BaseResponse
    {

        public static bool operator==(FetchContactDetailsResponse lhs, FetchContactDetailsResponse rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(FetchContactDetailsResponse lhs, FetchContactDetailsResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as FetchContactDetailsResponse) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            FetchContactDetailsResponse a = (FetchContactDetailsResponse)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

    } // End of class FetchContactDetailsResponse

    /// <summary>
    /// Event carrying a single Contact nested under a contact element.
    /// </summary>
    public class ContactDetailsFetchedEvent : BaseMessage
    {
        public Contact contact;

        public static bool operator==(ContactDetailsFetchedEvent lhs, ContactDetailsFetchedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(ContactDetailsFetchedEvent lhs, ContactDetailsFetchedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as ContactDetailsFetchedEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ContactDetailsFetchedEvent a = (ContactDetailsFetchedEvent)obj;

            // Uses Contact's != operator, so what counts as the same contact is decided by
            // Contact, not here.
            if (this.contact != a.contact)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null contact writes no element at all. Otherwise this method opens and closes the
            // contact wrapper, and Contact writes only the children inside it.
            if (this.contact != null)
            {
                xmlWriter.WriteStartElement(null, "contact", null);
                this.contact.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(String sXML)
        {
            // The inner text of contact is handed to a new Contact to parse. An empty result
            // leaves contact unchanged, which is null on a fresh instance.
            String element = this.GetElement(sXML, "contact");
            if (element != "")
            {
                this.contact = new Contact();
                this.contact.DeserializeProperties(element);
            }
        }
    } // End of class ContactDetailsFetchedEvent

    /// <summary>
    /// User search criteria with an optional result count.
    /// </summary>
    public class SearchUserRequest : BaseRequest
    {
        /// <summary>
        /// Starts as "all" and is the only string written without a null check.
        /// </summary>
        public String directoryType = "all";
        public String lastName;
        public String firstName;
        public String IMID;
        /// <summary>
        /// count only has meaning when countSpecified is true, because SerializeProperties leaves
        /// count out otherwise.
        /// </summary>
        public int count;
        public Boolean countSpecified;


        public static bool operator==(SearchUserRequest lhs, SearchUserRequest rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(SearchUserRequest lhs, SearchUserRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as SearchUserRequest) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            SearchUserRequest a = (SearchUserRequest)obj;

            // Strings here compare by value, so two separately built requests with the same text
            // are equal.
            if (this.directoryType != a.directoryType)
                return false;

            if (this.lastName != a.lastName)
                return false;

            if (this.firstName != a.firstName)
                return false;

            if (this.IMID != a.IMID)
                return false;

            // count is compared even when countSpecified is false. Two requests that would
            // serialize identically can therefore still be unequal if their unused counts differ.
            if (this.count != a.count)
                return false;

            if (this.countSpecified != a.countSpecified)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("directoryType", this.directoryType);
            // Optional strings are written only when non-null, and their element names must match
            // the ones read in DeserializeProperties.
            if (this.lastName != null)
            {
                xmlWriter.WriteElementString("lastName", this.lastName);
            }
            if (this.firstName != null)
            {
                xmlWriter.WriteElementString("firstName", this.firstName);
            }
            if (this.IMID != null)
            {
                xmlWriter.WriteElementString("IMID", this.IMID);
            }
            if (this.countSpecified)
            {
                // Convert.ToString renders the int as decimal text, for example 25 becomes "25".
                xmlWriter.WriteElementString("count", System.Convert.ToString(this.count));
            }
        }

        public override void DeserializeProperties(String sXML)
        {
            Boolean found = false;

            // Every field is assigned from GetElement, including directoryType, so its "all"
            // default is replaced by whatever was parsed rather than kept.
            this.directoryType = this.GetElement(sXML, "directoryType");
            this.lastName = this.GetElement(sXML, "lastName");
            this.firstName = this.GetElement(sXML, "firstName");
            this.IMID = this.GetElement(sXML, "IMID");
            // found reports whether a count element was present, so countSpecified round-trips: a
            // request sent without count reads back with countSpecified false.
            this.count = this.GetElementAsInt(sXML, "count", ref found);
            this.countSpecified = found;
        }
    } // End of class SearchUserRequest

    /// <summary>
    /// Search results, written as one results wrapper with one contact child per entry.
    /// </summary>
    public class SearchUserResponse : BaseResponse
    {
        public Contact[] results;


        public static bool operator==(SearchUserResponse lhs, SearchUserResponse rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(SearchUserResponse lhs, SearchUserResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as SearchUserResponse) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            SearchUserResponse a = (SearchUserResponse)obj;

            // Null matches only null; two non-null arrays must have equal length and matching
            // entries at each index.
            if ((this.results == null && a.results != null) || (this.results != null && a.results == null))
            {
                return false;
            }
            else
            if (this.results != null && a.results != null)
            {
                if (this.results.Length != a.results.Length)
                    return false;
                for (int i = 0; i < this.results.Length; i++)
                {
                    // Each pair of entries is compared with Contact's != operator, and order is
                    // significant.
                    if (this.results[i] != a.results[i])
                        return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (this.results != null)
            {
                xmlWriter.WriteStartElement(null, "results", null);
                foreach (Contact value in this.results)
                {
                    // Null entries are skipped, so {c1, null, c2} is written as two contacts and
                    // reads back as a length-2 array.
                    if (value == null)
                    {
                        continue;
                    }
                    xmlWriter.WriteStartElement(null, "contact", null);
                    value.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                // The wrapper is closed even when every entry was null, leaving an empty results
                // element.
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(String sXML)
        {
            int pos;
            String element;

            ArrayList list = new ArrayList();

            pos = 0;
            list.Clear();
            // First isolates the content of results, then scans only inside it. Contact elements
            // elsewhere in the message are therefore not collected.
            String results = this.GetElement(sXML, "results");
            element = this.GetElement(results, "contact", ref pos);
            while (element != "")
            {
                Contact value = new Contact();
                // Each match becomes a fresh Contact that parses its own inner XML before being
                // added.
                value.DeserializeProperties(element);
                list.Add(value);
                element = this.GetElement(results, "contact", ref pos);
            }
            // With no contacts found, results keeps its previous value, which is null on a new
            // instance.
            if (list.Count > 0)
            {
                this.results = new Contact[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.results[i] = (Contact)(list[i]);
                }
            }
        }
    } // End of class SearchUserResponse

    /// <summary>
    /// Request with no fields and no serialization overrides; everything it sends comes from
    /// BaseRequest.
    /// </summary>
    public class GetContactDataRulesRequest : BaseRequest
    {
        public static bool operator==(GetContactDataRulesRequest lhs, GetContactDataRulesRequest rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(GetContactDataRulesRequest lhs, GetContactDataRulesRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as GetContactDataRulesRequest) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            GetContactDataRulesRequest a = (GetContactDataRulesRequest)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

    } // End of class GetContactDataRulesRequest

    /// <summary>
    /// Response carrying one ContactDataRules object nested under a rules element.
    /// </summary>
    public class GetContactDataRulesResponse : BaseResponse
    {
        public ContactDataRules rules;

        public static bool operator==(GetContactDataRulesResponse lhs, GetContactDataRulesResponse rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(GetContactDataRulesResponse lhs, GetContactDataRulesResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as GetContactDataRulesResponse) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            GetContactDataRulesResponse a = (GetContactDataRulesResponse)obj;

            // Uses ContactDataRules's != operator, so rule equality is defined by that class.
            if (this.rules != a.rules)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Null rules write nothing; otherwise the rules wrapper is written here and its
            // children come from ContactDataRules.
            if (this.rules != null)
            {
                xmlWriter.WriteStartElement(null, "rules", null);
                this.rules.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(String sXML)
        {
            // Empty content leaves rules untouched, so a new instance keeps null when no rules
            // element is present.
            String element = this.GetElement(sXML, "rules");
            if (element != "")
            {
                this.rules = new ContactDataRules();
                this.rules.DeserializeProperties(element);
            }
        }
    } // End of class GetContactDataRulesResponse

    /// <summary>
    /// Reports contact-list changes as three integer id lists plus one contactid.
    /// </summary>
    public class ContactListUpdatedEvent : BaseMessage
    {
        public int[] deletedContacts;
        public int[] addedContacts;
        public int[] updatedContacts;
        /// <summary>
        /// contactid is always written and read, unlike the three arrays, which are left out when
        /// null.
        /// </summary>
        public int contactid;

        public static bool operator==(ContactListUpdatedEvent lhs, ContactListUpdatedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(ContactListUpdatedEvent lhs, ContactListUpdatedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as ContactListUpdatedEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ContactListUpdatedEvent a = (ContactListUpdatedEvent)obj;

            // Each of the three arrays follows the same rule: null equals only null, and otherwise
            // the lengths and every element must match in order.
            if ((this.deletedContacts == null && a.deletedContacts != null) || (this.deletedContacts != null && a.deletedContacts == null))
            {
                return false;
            }
            else
            if (this.deletedContacts != null && a.deletedContacts != null)
            {
                if (this.deletedContacts.Length != a.deletedContacts.Length)
                    return false;
                for (int i = 0; i < this.deletedContacts.Length; i++)
                {
                    if (this.deletedContacts[i] != a.deletedContacts[i])
                        return false;
                }
            }

            if ((this.addedContacts == null && a.addedContacts != null) || (this.addedContacts != null && a.addedContacts == null))
            {
                return false;
            }
            else
            if (this.addedContacts != null && a.addedContacts != null)
            {
                if (this.addedContacts.Length != a.addedContacts.Length)
                    return false;
                for (int i = 0; i < this.addedContacts.Length; i++)
                {
                    if (this.addedContacts[i] != a.addedContacts[i])
                        return false;
                }
            }

            if ((this.updatedContacts == null && a.updatedContacts != null) || (this.updatedContacts != null && a.updatedContacts == null))
            {
                return false;
            }
            else
            if (this.updatedContacts != null && a.updatedContacts != null)
            {
                if (this.updatedContacts.Length != a.updatedContacts.Length)
                    return false;
                for (int i = 0; i < this.updatedContacts.Length; i++)
                {
                    if (this.updatedContacts[i] != a.updatedContacts[i])
                        return false;
                }
            }

            if (this.contactid != a.contactid)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {

            // Each non-null list becomes a wrapper holding one ID child per value. All three
            // wrappers use the same ID tag, so a reader must look inside the right wrapper to keep
            // the lists apart.
            if (this.deletedContacts != null)
            {
                xmlWriter.WriteStartElement(null, "deletedContacts", null);
                foreach (int value in this.deletedContacts)
                {
                    xmlWriter.WriteElementString("ID", System.Convert.ToString(value));
                }
                xmlWriter.WriteEndElement();
            }
            if (this.addedContacts != null)
            {
                xmlWriter.WriteStartElement(null, "addedContacts", null);
                foreach (int value in this.addedContacts)
                {
                    xmlWriter.WriteElementString("ID", System.Convert.ToString(value));
                }
                xmlWriter.WriteEndElement();
            }
            if (this.updatedContacts != null)
            {
                xmlWriter.WriteStartElement(null, "updatedContacts", null);
                foreach (int value in this.updatedContacts)
                {
                    xmlWriter.WriteElementString("ID", System.Convert.ToString(value));
                }
                xmlWriter.WriteEndElement();
            }
            // contactid has no Specified flag, so it is written every time, zero included.
            xmlWriter.WriteElementString("contactid", System.Convert.ToString(this.contactid));
        }

        public override void DeserializeProperties(String sXML)
        {
            int pos;
            String element;

            // One list and one position variable are reused for all three arrays. Each block
            // resets pos to zero and clears the list before scanning, otherwise values from one
            // array would carry into the next or the scan would start midway through a new
            // substring.
            ArrayList list = new ArrayList();

            pos = 0;
            list.Clear();
            // Limiting the ID search to the content of deletedContacts keeps its children apart
            // from the IDs in the other two wrappers.
            String deletedContacts = this.GetElement(sXML, "deletedContacts");
            element = this.GetElement(deletedContacts, "ID", ref pos);
            while (element != "")
            {
                // Convert.ToInt32 parses decimal text, for example "42" becomes 42. It throws on
                // non-numeric or out-of-range text, which aborts the rest of this method.
                int value = System.Convert.ToInt32(element);
                list.Add(value);
                element = this.GetElement(deletedContacts, "ID", ref pos);
            }
            // With no IDs found, deletedContacts keeps its earlier value.
            if (list.Count > 0)
            {
                this.deletedContacts = new int[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.deletedContacts[i] = (int)(list[i]);
                }
            }
            // Resets the shared state before scanning addedContacts.
            pos = 0;
            list.Clear();
            String addedContacts = this.GetElement(sXML, "addedContacts");
            element = this.GetElement(addedContacts, "ID", ref pos);
            while (element != "")
            {
                int value = System.Convert.ToInt32(element);
                list.Add(value);
                element = this.GetElement(addedContacts, "ID", ref pos);
            }
            if (list.Count > 0)
            {
                this.addedContacts = new int[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.addedContacts[i] = (int)(list[i]);
                }
            }
            // The same reset, this time before scanning updatedContacts.
            pos = 0;
            list.Clear();
            String updatedContacts = this.GetElement(sXML, "updatedContacts");
            element = this.GetElement(updatedContacts, "ID", ref pos);
            while (element != "")
            {
                int value = System.Convert.ToInt32(element);
                list.Add(value);
                element = this.GetElement(updatedContacts, "ID", ref pos);
            }
            if (list.Count > 0)
            {
                this.updatedContacts = new int[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.updatedContacts[i] = (int)(list[i]);
                }
            }
            // Read without a found flag, so presence is not recorded for contactid.
            this.contactid = this.GetElementAsInt(sXML, "contactid");
        }
    } // End of class ContactListUpdatedEvent

    /// <summary>
    /// Carries an optional delay, using the same value-plus-Specified pairing as the search count.
    /// </summary>
    public class RefreshContactsEvent : BaseMessage
    {
        public int delayTime;
        public Boolean delayTimeSpecified;


        public static bool operator==(RefreshContactsEvent lhs, RefreshContactsEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(RefreshContactsEvent lhs, RefreshContactsEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as RefreshContactsEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            RefreshContactsEvent a = (RefreshContactsEvent)obj;

            // Both the delay and its flag must match. A disabled delay of 5 and a disabled delay
            // of 0 are therefore unequal.
            if (this.delayTime != a.delayTime)
                return false;

            if (this.delayTimeSpecified != a.delayTimeSpecified)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Written only when delayTimeSpecified is true, so a zero delay with the flag set
            // still appears as a delayTime element with content 0.
            if (this.delayTimeSpecified)
            {
                xmlWriter.WriteElementString("delayTime", System.Convert.ToString(this.delayTime));
            }
        }

        public override void DeserializeProperties(String sXML)
        {
            Boolean found = false;

            // found separates an absent delay from a present one; delayTime takes whatever
            // GetElementAsInt returns in either case.
            this.delayTime = this.GetElementAsInt(sXML, "delayTime", ref found);
            this.delayTimeSpecified = found;
        }
    } // End of class RefreshContactsEvent

    /// <summary>
    /// Signal-only event with no fields, so any two instances are equal whenever their base parts
    /// are.
    /// </summary>
    public class ContactCacheFullEvent : BaseMessage
    {
        public static bool operator==(ContactCacheFullEvent lhs, ContactCacheFullEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(ContactCacheFullEvent lhs, ContactCacheFullEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as ContactCacheFullEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ContactCacheFullEvent a = (ContactCacheFullEvent)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

    } // End of class ContactCacheFullEvent

    /// <summary>
    /// Timer notice carrying a timer state and a softkey flag.
    /// </summary>
    public class PPMCacheTimerEvent : BaseMessage
    {
        /// <summary>
        /// Starts true but is always overwritten by GetElementAsBool during deserialization.
        /// </summary>
        public bool enableSoftkey = true;
        public TimerState.TYPE timerState;


        public static bool operator==(PPMCacheTimerEvent lhs, PPMCacheTimerEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(PPMCacheTimerEvent lhs, PPMCacheTimerEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as PPMCacheTimerEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            PPMCacheTimerEvent a = (PPMCacheTimerEvent)obj;

            if (this.enableSoftkey != a.enableSoftkey)
                return false;

            if (this.timerState != a.timerState)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The boolean goes through the inherited WriteBoolElement, so its text form matches
            // what GetElementAsBool reads back.
            this.WriteBoolElement(xmlWriter, "enableSoftkey", this.enableSoftkey);
            // The enum is sent by name through TimerState.GetNameFromType. DeserializeProperties
            // uses GetTypeFromName for the reverse, so the two mappings must stay inverse for a
            // round trip.
            xmlWriter.WriteElementString("timerState", TimerState.GetNameFromType(this.timerState));
        }

        public override void DeserializeProperties(String sXML)
        {
            this.enableSoftkey = this.GetElementAsBool(sXML, "enableSoftkey");
            this.timerState = TimerState.GetTypeFromName(this.GetElement(sXML, "timerState"));
        }
    } // End of class PPMCacheTimerEvent

    /// <summary>
    /// Newly added contacts, written as repeated contacts elements with no outer wrapper, each
    /// holding one contact's properties.
    /// </summary>
    public class ContactsAddedEvent : BaseMessage
    {
        public Contact[] contacts;


        public static bool operator==(ContactsAddedEvent lhs, ContactsAddedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(ContactsAddedEvent lhs, ContactsAddedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as ContactsAddedEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ContactsAddedEvent a = (ContactsAddedEvent)obj;

            if ((this.contacts == null && a.contacts != null) || (this.contacts != null && a.contacts == null))
            {
                return false;
            }
            else
            if (this.contacts != null && a.contacts != null)
            {
                if (this.contacts.Length != a.contacts.Length)
                    return false;
                for (int i = 0; i < this.contacts.Length; i++)
                {
                    // Entries are compared pairwise with Contact's != operator, and order is
                    // significant.
                    if (this.contacts[i] != a.contacts[i])
                        return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (this.contacts != null)
            {
                foreach (Contact value in this.contacts)
                {
                    // Null entries are skipped, so the array read back can be shorter than the one
                    // written.
                    if (value == null)
                    {
                        continue;
                    }
                    // The per-entry tag is "contacts", which is the name DeserializeProperties
                    // scans for.
                    xmlWriter.WriteStartElement(null, "contacts", null);
                    value.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        public override void DeserializeProperties(String sXML)
        {
            int pos;
            String element;

            ArrayList list = new ArrayList();

            pos = 0;
            list.Clear();
            // Scans the whole message for successive contacts elements, with pos moving past each
            // match.
            element = this.GetElement(sXML, "contacts", ref pos);
            while (element != "")
            {
                Contact value = new Contact();
                value.DeserializeProperties(element);
                list.Add(value);
                element = this.GetElement(sXML, "contacts", ref pos);
            }
            // With no matches, contacts is left unchanged instead of being set to an empty array.
            if (list.Count > 0)
            {
                this.contacts = new Contact[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.contacts[i] = (Contact)(list[i]);
                }
            }
        }
    } // End of class ContactsAddedEvent

    /// <summary>
    /// Same layout and rules as ContactsAddedEvent. Because the type checks in Equals reject
    /// unrelated classes, an added event never equals an updated one even with identical contacts.
    /// </summary>
    public class ContactsUpdatedEvent : BaseMessage
    {
        public Contact[] contacts;


        public static bool operator==(ContactsUpdatedEvent lhs, ContactsUpdatedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(ContactsUpdatedEvent lhs, ContactsUpdatedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as ContactsUpdatedEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ContactsUpdatedEvent a = (ContactsUpdatedEvent)obj;

            if ((this.contacts == null && a.contacts != null) || (this.contacts != null && a.contacts == null))
            {
                return false;
            }
            else
            if (this.contacts != null && a.contacts != null)
            {
                if (this.contacts.Length != a.contacts.Length)
                    return false;
                for (int i = 0; i < this.contacts.Length; i++)
                {
                    if (this.contacts[i] != a.contacts[i])
                        return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (this.contacts != null)
            {
                // Skips null entries and writes each remaining contact inside its own contacts
                // element.
                foreach (Contact value in this.contacts)
                {
                    if (value == null)
                    {
                        continue;
                    }
                    xmlWriter.WriteStartElement(null, "contacts", null);
                    value.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        public override void DeserializeProperties(String sXML)
        {
            int pos;
            String element;

            ArrayList list = new ArrayList();

            pos = 0;
            list.Clear();
            // Relies on GetElement advancing pos through ref; without that, the loop would keep
            // finding the first element.
            element = this.GetElement(sXML, "contacts", ref pos);
            while (element != "")
            {
                Contact value = new Contact();
                value.DeserializeProperties(element);
                list.Add(value);
                element = this.GetElement(sXML, "contacts", ref pos);
            }
            if (list.Count > 0)
            {
                this.contacts = new Contact[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.contacts[i] = (Contact)(list[i]);
                }
            }
        }
    } // End of class ContactsUpdatedEvent

    /// <summary>
    /// Marks or unmarks a contact as VIP, identifying it by both a numeric id and a string id, with
    /// a personal-contact flag.
    /// </summary>
    public class TagVipContactRequest : BaseRequest
    {
        public int id;
        public String stringId;
        public Boolean vip;
        public Boolean isPersonal;


        public static bool operator==(TagVipContactRequest lhs, TagVipContactRequest rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(TagVipContactRequest lhs, TagVipContactRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as TagVipContactRequest) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            TagVipContactRequest a = (TagVipContactRequest)obj;

            // All four fields take part in equality, so the same contact tagged with a different
            // id form is a different request.
            if (this.id != a.id)
                return false;

            if (this.stringId != a.stringId)
                return false;

            if (this.vip != a.vip)
                return false;

            if (this.isPersonal != a.isPersonal)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // All four fields are written unconditionally, with no Specified flags, so defaults
            // such as id 0 or vip false are always sent.
            xmlWriter.WriteElementString("id", System.Convert.ToString(this.id));
            xmlWriter.WriteElementString("stringId", this.stringId);
            this.WriteBoolElement(xmlWriter, "vip", this.vip);
            this.WriteBoolElement(xmlWriter, "isPersonal", this.isPersonal);
        }

        public override void DeserializeProperties(String sXML)
        {
            // Each field is overwritten from the parsed XML, and no found flag is kept for id or
            // the booleans.
            this.id = this.GetElementAsInt(sXML, "id");
            this.stringId = this.GetElement(sXML, "stringId");
            this.vip = this.GetElementAsBool(sXML, "vip");
            this.isPersonal = this.GetElementAsBool(sXML, "isPersonal");
        }
    } // End of class TagVipContactRequest

    /// <summary>
    /// Response with no fields and no serialization overrides; only its base part is sent.
    /// </summary>
    public class TagVipContactResponse : BaseResponse
    {
        public static bool operator==(TagVipContactResponse lhs, TagVipContactResponse rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(TagVipContactResponse lhs, TagVipContactResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as TagVipContactResponse) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            TagVipContactResponse a = (TagVipContactResponse)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

    } // End of class TagVipContactResponse

    /// <summary>
    /// Event form of the data-rules response, with the same rules layout so the same
    /// ContactDataRules parsing applies.
    /// </summary>
    public class ContactDataRulesUpdatedEvent : BaseMessage
    {
        public ContactDataRules rules;

        public static bool operator==(ContactDataRulesUpdatedEvent lhs, ContactDataRulesUpdatedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
                return lhs.Equals(rhs);
        }

        public static bool operator!=(ContactDataRulesUpdatedEvent lhs, ContactDataRulesUpdatedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            if ((obj as ContactDataRulesUpdatedEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ContactDataRulesUpdatedEvent a = (ContactDataRulesUpdatedEvent)obj;

            // Uses ContactDataRules's != operator, the same comparison the rules response uses.
            if (this.rules != a.rules)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        } // End of GetHashCode

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Null rules write nothing; otherwise the rules wrapper is written here and
            // ContactDataRules writes its own children.
            if (this.rules != null)
            {
                xmlWriter.WriteStartElement(null, "rules", null);
                this.rules.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(String sXML)
        {
            // Empty content leaves rules unchanged, so a new instance keeps null when the event
            // arrives with no rules element.
            String element = this.GetElement(sXML, "rules");
            if (element != "")
            {
                this.rules = new ContactDataRules();
                this.rules.DeserializeProperties(element);
            }
        }
    } // End of class ContactDataRulesUpdatedEvent
} // End of namespace SparkManager
