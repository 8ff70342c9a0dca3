/*
 * Defines the request and response pair for fetching a voice-mail message file by id. The request
 * carries one id, writes it as a single VMMMessageId element and reads it back from an XML string
 * through base-class helpers. Both types add their own field comparison on top of base.Equals, and
 * route == and != through Equals. Hash codes come only from the base class.
 */
namespace SparkManager
{
    using System;
    using System.Xml;

    public class VMMMessageFileRequest : BaseRequest
    {
        /// <summary>
        /// Voice-Mail Message id.
        /// </summary>
        public string VMMMessageId;

        public override bool Equals(object obj)
        {

            // The == null here resolves to this class's own operator, which casts to object before
            // testing, so a null or differently typed obj returns false without recursing.
            if (obj as VMMMessageFileRequest == null) return false;

            if (!base.Equals(obj)) return false;

            VMMMessageFileRequest request = (VMMMessageFileRequest)obj;

            // String inequality compares by value, so two distinct id strings with the same
            // characters pass, and two null ids also pass.
            if (this.VMMMessageId != request.VMMMessageId) return false;

            return true;
        }

        /// <summary>
        /// Only the base hash is used, so VMMMessageId does not change it; instances that differ
        /// only in id share a hash and are told apart by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(VMMMessageFileRequest lhs, VMMMessageFileRequest rhs)
        {
            // Both operands are cast to object so the null tests use reference comparison and do
            // not call this operator again; two nulls are equal, one null is not, and otherwise
            // Equals decides.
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

        public static bool operator !=(VMMMessageFileRequest lhs, VMMMessageFileRequest rhs)
        {
            // Defined as the exact negation of ==, so its null handling matches.
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // One element is written even when the id is null; DeserializeProperties reads the
            // same element name, so the two names must stay in step.
            xmlWriter.WriteElementString("VMMMessageId", this.VMMMessageId);

        }

        public override void DeserializeProperties(string sXML)
        {
            this.VMMMessageId = GetElement(sXML, "VMMMessageId");
        }
    }


    public class VMMMessageFileResponse : BaseResponse
    {
        public override bool Equals(object obj)
        {
            // Adds no fields of its own, so a response of this type equals another exactly when
            // the base comparison does.
            if (obj as VMMMessageFileResponse == null) return false;

            if (!base.Equals(obj)) return false;

            VMMMessageFileResponse response = (VMMMessageFileResponse)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(VMMMessageFileResponse lhs, VMMMessageFileResponse rhs)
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

        public static bool operator !=(VMMMessageFileResponse lhs, VMMMessageFileResponse rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }
    }

}
