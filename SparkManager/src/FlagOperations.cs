/*
 * Defines the request and response pair for setting one flag on a voice-mail message. The request
 * holds the message id, which flag to change and the boolean to set. SerializeProperties turns
 * these into three XML elements, and DeserializeProperties reads the same names back, converting
 * the flag through name lookups on VMMMessageFlagType. Equality checks the concrete type, then the
 * base fields, then each of the request's own fields. Hash codes use only the base, and the
 * response adds nothing beyond the base comparison.
 */
namespace SparkManager
{
    using System;
    using System.Xml;

    public class VMMMessageSetFlagRequest : BaseRequest
    {
        /// <summary>
        /// Voice-Mail message id.
        /// </summary>
        public string VMMMessageId;
        /// <summary>
        /// Flag that should be modified.
        /// </summary>
        public VMMMessageFlagType.TYPE flag;
        /// <summary>
        /// Value of the flag to set.
        /// </summary>
        public bool value;

        public override bool Equals(object obj)
        {

            if (obj as VMMMessageSetFlagRequest == null) return false;

            if (!base.Equals(obj)) return false;

            VMMMessageSetFlagRequest request = (VMMMessageSetFlagRequest)obj;

            // All three fields must match; flag and value are compared by value, so two requests
            // for the same message that set opposite values are unequal.
            if (this.VMMMessageId != request.VMMMessageId) return false;
            if (this.flag != request.flag) return false;
            if (this.value != request.value) return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Uses only the base hash, so the id, flag and value never change it.
            return base.GetHashCode();
        }

        public static bool operator ==(VMMMessageSetFlagRequest lhs, VMMMessageSetFlagRequest rhs)
        {
            // Null checks go through object casts so this operator is not re-entered; only when
            // both operands are non-null is Equals called.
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

        public static bool operator !=(VMMMessageSetFlagRequest lhs, VMMMessageSetFlagRequest rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("VMMMessageId", this.VMMMessageId);
            // The enum is written as the name returned by GetNameFromType and read back with
            // GetTypeFromName, so a round trip keeps the flag only while those two lookups agree
            // for every value.
            xmlWriter.WriteElementString("flag", VMMMessageFlagType.GetNameFromType(this.flag));
            // WriteBoolElement produces the text form that GetElementAsBool must parse when the
            // request is read back.
            WriteBoolElement(xmlWriter, "value", this.value);
        }

        public override void DeserializeProperties(string sXML)
        {
            this.VMMMessageId = GetElement(sXML, "VMMMessageId");
            this.flag = VMMMessageFlagType.GetTypeFromName(GetElement(sXML, "flag"));
            this.value = GetElementAsBool(sXML, "value");
        }
    }


    public class VMMMessageSetFlagResponse : BaseResponse
    {
        public override bool Equals(object obj)
        {
            // No fields of its own: equality is the type check plus base.Equals.
            if (obj as VMMMessageSetFlagResponse == null) return false;

            if (!base.Equals(obj)) return false;

            VMMMessageSetFlagResponse response = (VMMMessageSetFlagResponse)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(VMMMessageSetFlagResponse lhs, VMMMessageSetFlagResponse rhs)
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

        public static bool operator !=(VMMMessageSetFlagResponse lhs, VMMMessageSetFlagResponse rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }
    }
}
