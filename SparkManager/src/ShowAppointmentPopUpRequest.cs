/*
 * Asks for an appointment pop-up to be shown, carrying a list of appointment ids, an Index, a
 * ConcurrentAppointment number and a reminder-tone flag. The ids are written as repeated
 * AppointmentId elements holding plain integers, followed by the three scalar fields. Reading
 * collects the repeated elements back into an int array and then reads the scalars. Equality
 * compares the base part, then the id array entry by entry, then the scalars.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class ShowAppointmentPopUpRequest : public BaseRequest 
    /// </summary>

    public class ShowAppointmentPopUpRequest : BaseRequest
    {
        /// <summary>
        /// Null and zero-length are distinct for equality, but neither writes any AppointmentId
        /// elements.
        /// </summary>
        public int[] AppointmentId;
        public int Index = 0;
        public int ConcurrentAppointment = 0;
        public bool EnableReminderTone = false;
        /// <summary>
        /// Casting to object keeps the null checks from calling this operator; two nulls are equal.
        /// </summary>
        public static bool operator ==(ShowAppointmentPopUpRequest lhs, ShowAppointmentPopUpRequest rhs)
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
            {
                return lhs.Equals(rhs);
            }
        }

        public static bool operator !=(ShowAppointmentPopUpRequest lhs, ShowAppointmentPopUpRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as ShowAppointmentPopUpRequest) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ShowAppointmentPopUpRequest rhs = (ShowAppointmentPopUpRequest)obj;
            if ((AppointmentId == null && rhs.AppointmentId != null) || (AppointmentId != null && rhs.AppointmentId == null))
            {
                return false;
            }
            if ((AppointmentId != null) && (rhs.AppointmentId != null))
            {
                if (AppointmentId.Length != rhs.AppointmentId.Length)
                    return false;

                for (int i = 0; i < AppointmentId.Length; i++)
                {
                    // Ints compare by value, so {4, 9} equals {4, 9} but not {9, 4}.
                    if (AppointmentId[i] != rhs.AppointmentId[i])
                        return false;
                }
            }
            if (Index != rhs.Index)
                return false;

            if (ConcurrentAppointment != rhs.ConcurrentAppointment)
                return false;

            if (EnableReminderTone != rhs.EnableReminderTone)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Serialize the current object to XML
        /// </summary>
        /// <param name="xmlWriter"></param>

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (AppointmentId != null)
            {
                // Each id becomes its own element; for example {4, 9} writes two AppointmentId
                // elements with the text 4 and 9.
                foreach (int o_AppointmentId in AppointmentId)
                {
                    xmlWriter.WriteElementString("AppointmentId", System.Convert.ToString(o_AppointmentId));
                }
            }
            xmlWriter.WriteElementString("Index", System.Convert.ToString(Index));
            xmlWriter.WriteElementString("ConcurrentAppointment", System.Convert.ToString(ConcurrentAppointment));
            WriteBoolElement(xmlWriter, "EnableReminderTone", EnableReminderTone);
        }

        /// <summary>
        /// Deserialize an XML to the current object
        /// </summary>
        /// <param name="sXML"></param>

        public override void DeserializeProperties(String sXML)
        {
            Int32 iPos = 0;
            String sElement = "";
            System.Collections.ArrayList sElementList = new System.Collections.ArrayList();
            iPos = 0;
            sElementList.Clear();
            // iPos starts at 0 and is passed by reference; the loop ends when GetElement returns
            // an empty string for AppointmentId.
            sElement = GetElement(sXML, "AppointmentId", ref iPos);
            while (sElement != "")
            {
                // Convert.ToInt32 throws FormatException on text that is not an integer, which
                // ends the read partway with AppointmentId unassigned.
                Int32 element = Convert.ToInt32(sElement);
                sElementList.Add(element);
                sElement = GetElement(sXML, "AppointmentId", ref iPos);
            }
            // With no AppointmentId elements the array field is not assigned, so a new object
            // keeps null; {} therefore reads back as null.
            if (sElementList.Count > 0)
            {
                AppointmentId = new Int32[sElementList.Count];
                for (Int32 i = 0; i < sElementList.Count; ++i)
                {
                    // The ArrayList holds the ints boxed, so each one is unboxed with an Int32
                    // cast.
                    AppointmentId[i] = (Int32)sElementList[i];
                }
            }
            Index = GetElementAsInt(sXML, "Index");
            ConcurrentAppointment = GetElementAsInt(sXML, "ConcurrentAppointment");
            EnableReminderTone = GetElementAsBool(sXML, "EnableReminderTone");
        }
    }
}
