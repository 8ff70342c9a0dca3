/*
 * Defines two pointer messages, one for a button press and one for a release, each holding integer
 * x and y coordinates. Both serialize the coordinates as decimal text in x and y elements and
 * parse them back with GetElementAsInt. Both compare the base fields plus the two coordinates. The
 * two classes are separate types, so a press and a release at the same point never compare equal
 * through Equals.
 */
namespace SparkManager
{
    using System;
    using System.Xml;

    /// <summary>
    /// Press message; only the type distinguishes it from MouseUpEvent, whose fields and element
    /// names are identical.
    /// </summary>
    public class MouseDownEvent : BaseMessage
    {
        /// <summary>
        /// X coordinate of the mouse pointer.
        /// </summary>
        public int x;
        /// <summary>
        /// Y coordinate of the mouse pointer.
        /// </summary>
        public int y;

        public override bool Equals(object obj)
        {
            if (obj as MouseDownEvent == null) return false;

            if (!base.Equals(obj)) return false;

            MouseDownEvent request = (MouseDownEvent)obj;

            // Both coordinates must match: (10, 20) equals (10, 20) but not (20, 10).
            if (this.x != request.x) return false;
            if (this.y != request.y) return false;

            return true;
        }

        public override int GetHashCode()
        {
            // The coordinates are not part of the hash; only the base hash is returned.
            return base.GetHashCode();
        }

        public static bool operator ==(MouseDownEvent lhs, MouseDownEvent rhs)
        {
            if ((object)lhs == null && (object)rhs == null)
            {
                return true;
            }
            else if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }
            else
            {
                return lhs.Equals(rhs);
            }
        }

        public static bool operator !=(MouseDownEvent lhs, MouseDownEvent rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }


        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Convert.ToString renders each int in decimal, so x = 640 becomes the text 640, which
            // GetElementAsInt reads back on the other side.
            xmlWriter.WriteElementString("x", Convert.ToString(this.x));
            xmlWriter.WriteElementString("y", Convert.ToString(this.y));
        }

        public override void DeserializeProperties(string sXML)
        {
            // Reads back the same element names written by SerializeProperties; both coordinates
            // are overwritten on each call.
            this.x = GetElementAsInt(sXML, "x");
            this.y = GetElementAsInt(sXML, "y");
        }
    }

    /// <summary>
    /// Release message with the same fields, element names and equality rules as MouseDownEvent.
    /// </summary>
    public class MouseUpEvent : BaseMessage
    {
        /// <summary>
        /// X coordinate of the mouse pointer.
        /// </summary>
        public int x;
        /// <summary>
        /// Y coordinate of the mouse pointer.
        /// </summary>
        public int y;

        public override bool Equals(object obj)
        {
            if (obj as MouseUpEvent == null) return false;

            if (!base.Equals(obj)) return false;

            MouseUpEvent request = (MouseUpEvent)obj;

            // Both coordinates must match for two release events to be equal.
            if (this.x != request.x) return false;
            if (this.y != request.y) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(MouseUpEvent lhs, MouseUpEvent rhs)
        {
            if ((object)lhs == null && (object)rhs == null)
            {
                return true;
            }
            else if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }
            else
            {
                return lhs.Equals(rhs);
            }
        }

        public static bool operator !=(MouseUpEvent lhs, MouseUpEvent rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("x", Convert.ToString(this.x));
            xmlWriter.WriteElementString("y", Convert.ToString(this.y));
        }

        public override void DeserializeProperties(string sXML)
        {
            this.x = GetElementAsInt(sXML, "x");
            this.y = GetElementAsInt(sXML, "y");
        }
    }

}
