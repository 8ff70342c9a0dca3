/*
 * Holds three string arrays and moves them to and from XML as runs of repeated elements, one
 * element per array item. Serialization writes every item of the first array, then the second,
 * then the third. Deserialization scans sXML from the start once per tag, collecting matches in
 * order until GetElement returns an empty string. Equality treats each array as an ordered
 * sequence: both must be null, or both non-null with the same length and equal strings at every
 * index, on top of the base comparison.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
    public class GaldeviaAdminMenuFile : XMLObject
    {
        /// <summary>
        /// Each array stays null until it is assigned or Deserialize finds at least one matching
        /// element; the shown code never checks that the three lengths agree.
        /// </summary>
        public String[] avayaadminmenutype = null;
        public String[] avayaadminmenulabel = null;
        public String[] avayaadminmenudata = null;

        public static bool operator ==(GaldeviaAdminMenuFile lhs, GaldeviaAdminMenuFile rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(GaldeviaAdminMenuFile lhs, GaldeviaAdminMenuFile rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as GaldeviaAdminMenuFile) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            GaldeviaAdminMenuFile msg = (GaldeviaAdminMenuFile)obj;

            // A null array and a non-null one, even an empty one, are unequal; this runs before
            // any Length access, so a null is never dereferenced.
            if ((avayaadminmenutype == null && msg.avayaadminmenutype != null) ||
                (avayaadminmenutype != null && msg.avayaadminmenutype == null))
            {
                return false;
            }

            if (avayaadminmenutype != null && msg.avayaadminmenutype != null)
            {
                if (avayaadminmenutype.Length != msg.avayaadminmenutype.Length)
                {
                    return false;
                }
                // Compares index by index with string !=, so order matters: ["a","b"] and
                // ["b","a"] are unequal.
                for (int c = 0; c < avayaadminmenutype.Length; ++c)
                {
                    if (avayaadminmenutype[c] != msg.avayaadminmenutype[c])
                    {
                        return false;
                    }
                }
            }

            if ((avayaadminmenulabel == null && msg.avayaadminmenulabel != null) ||
                (avayaadminmenulabel != null && msg.avayaadminmenulabel == null))
            {
                return false;
            }

            if (avayaadminmenulabel != null && msg.avayaadminmenulabel != null)
            {
                if (avayaadminmenulabel.Length != msg.avayaadminmenulabel.Length)
                {
                    return false;
                }
                for (int c = 0; c < avayaadminmenulabel.Length; ++c)
                {
                    if (avayaadminmenulabel[c] != msg.avayaadminmenulabel[c])
                    {
                        return false;
                    }
                }
            }

            if ((avayaadminmenudata == null && msg.avayaadminmenudata != null) ||
                (avayaadminmenudata != null && msg.avayaadminmenudata == null))
            {
                return false;
            }

            if (avayaadminmenudata != null && msg.avayaadminmenudata != null)
            {
                if (avayaadminmenudata.Length != msg.avayaadminmenudata.Length)
                {
                    return false;
                }
                for (int c = 0; c < avayaadminmenudata.Length; ++c)
                {
                    if (avayaadminmenudata[c] != msg.avayaadminmenudata[c])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The hash comes from the base only; the array contents do not affect it.
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null array writes no elements, and so does an empty one, so the two cannot be told
            // apart in the XML.
            if (avayaadminmenutype != null)
            {
                foreach (String element in avayaadminmenutype)
                {
                    xmlWriter.WriteElementString("avayaadminmenutype", element);
                }
            }
            if (avayaadminmenulabel != null)
            {
                foreach (String element in avayaadminmenulabel)
                {
                    xmlWriter.WriteElementString("avayaadminmenulabel", element);
                }
            }
            if (avayaadminmenudata != null)
            {
                foreach (String element in avayaadminmenudata)
                {
                    xmlWriter.WriteElementString("avayaadminmenudata", element);
                }
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            // position and elements are shared by all three scans below and are reset before each.
            int position = 0;
            String element = "";
            ArrayList elements = new ArrayList();

            position = 0;
            elements.Clear();
            // position is passed by ref so each call can continue after the previous match;
            // resetting it to 0 starts each tag's scan at the top of sXML.
            element = GetElement(sXML, "avayaadminmenutype", ref position);

            // An empty result ends the loop, so an item whose text is empty also stops it: with
            // items "a", "", "b", only "a" is collected.
            while (element != "")
            {
                String obj = element;
                elements.Add(obj);
                element = GetElement(sXML, "avayaadminmenutype", ref position);
            }

            // When no element is found the field is not assigned, so an array already set before
            // this call keeps its old contents.
            if (elements.Count > 0)
            {
                // Copies the ArrayList into an array of exactly that size; three matches give a
                // String[3] in document order.
                avayaadminmenutype = new String[elements.Count];
                for (int c = 0; c < elements.Count; ++c)
                {
                    avayaadminmenutype[c] =  (String)elements[c];
                }
            }

            // The second tag is scanned from the start again, regardless of where the first scan
            // stopped.
            position = 0;
            elements.Clear();
            element = GetElement(sXML, "avayaadminmenulabel", ref position);

            while (element != "")
            {
                String obj = element;
                elements.Add(obj);
                element = GetElement(sXML, "avayaadminmenulabel", ref position);
            }

            if (elements.Count > 0)
            {
                avayaadminmenulabel = new String[elements.Count];
                for (int c = 0; c < elements.Count; ++c)
                {
                    avayaadminmenulabel[c] =  (String)elements[c];
                }
            }

            position = 0;
            elements.Clear();
            element = GetElement(sXML, "avayaadminmenudata", ref position);

            while (element != "")
            {
                String obj = element;
                elements.Add(obj);
                element = GetElement(sXML, "avayaadminmenudata", ref position);
            }

            if (elements.Count > 0)
            {
                avayaadminmenudata = new String[elements.Count];
                for (int c = 0; c < elements.Count; ++c)
                {
                    avayaadminmenudata[c] =  (String)elements[c];
                }
            }
        }
    }
}
