/*
 * Holds a version string and an ordered array of StringParameter entries and converts them to and
 * from XML. Each parameter is written as its own parameter element directly under the parent, with
 * no wrapper. On read, parameter elements are found by a scan with a running position, and each
 * one's text is handed to a new StringParameter. Equals compares the version and then the
 * parameters pairwise through StringParameter's overloaded operators, so entries match by content
 * rather than by reference.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class ConfigData : XMLObject
    {
        public string version;
        /// <summary>
        /// Null means no parameters; Equals treats null and an empty array as different.
        /// </summary>
        public StringParameter[] parameter;

        public static bool operator ==(ConfigData lhs, ConfigData rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(ConfigData lhs, ConfigData rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            ConfigData lhs = obj as ConfigData;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            ConfigData rhs = (ConfigData)obj;

            if (version != rhs.version)
                return false;
            // Exactly one side null means not equal; both null passes.
            if ((parameter == null && rhs.parameter != null) || (parameter != null && rhs.parameter == null))
            {
                return false;
            }
            else
            {
                if (parameter != null && rhs.parameter != null)
                {
                    if (parameter.Length != rhs.parameter.Length)
                        return false;
                    for (int i = 0; i < parameter.Length; i++)
                    {
                        // This != is StringParameter's overload, so it compares name, alias and
                        // value, and a null entry equals only another null entry.
                        if (parameter[i] != rhs.parameter[i])
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Defers to the base hash and uses none of the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("version", version);
            if (parameter != null)
            {
                foreach (StringParameter item in parameter)
                {
                    // Null entries are skipped, so an array {p, null} writes one parameter element
                    // and reads back as a one-element array.
                    if (item == (StringParameter)null)
                        continue;

                    xmlWriter.WriteStartElement(null, "parameter", null);
                    item.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            int pos;
            string item = "";
            System.Collections.ArrayList collection = new System.Collections.ArrayList();

            version = GetElement(sXML, "version");
            
            pos = 0;
            collection.Clear();
            // pos carries the search position between calls, so each call returns the next
            // parameter element. The loop ends at the first empty result.
            item = GetElement(sXML, "parameter", ref pos);
            while (item != "")
            {
                // This local shadows the field, which is why the array below is assigned through
                // this.parameter.
                StringParameter parameter = new StringParameter();
                parameter.DeserializeProperties(item);
                collection.Add(parameter);
                item = GetElement(sXML, "parameter", ref pos);
            }
            // With no parameters read, the field is not assigned and keeps its previous value.
            if (collection.Count > 0)
            {
                this.parameter = new StringParameter[collection.Count];
                for (int i = 0; i < collection.Count; i++)
                {
                    this.parameter[i] = (StringParameter)collection[i];
                }
            }
        }
    }
}
