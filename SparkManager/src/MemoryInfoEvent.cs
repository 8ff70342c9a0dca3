using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Memory Information Event/Message
    /// </summary>
    public class MemoryInfoEvent : BaseMessage
    {
        /// <summary>
        /// Number of bytes left free at HEAP integrity verification
        /// </summary>
        public ulong numBytesFree;

        /// <summary>
        /// Number of blocks that are free at HEAP integrity verification
        /// </summary>
        public ulong numBlocksFree;

        /// <summary>
        /// Size in bytes of the biggest chunk that is free at HEAP integrity verification
        /// </summary>
        public ulong maxBlockSizeFree;

        /// <summary>
        /// Number of bytes allocated at HEAP integrity verification
        /// </summary>
        public ulong numBytesAlloc;

        /// <summary>
        /// Number of blocks that are allocated at HEAP integrity verification
        /// </summary>
        public ulong numBlocksAlloc;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(MemoryInfoEvent lhs, MemoryInfoEvent rhs)
        {

            // Reference checks through object avoid recursion into this operator; equal if both
            // are null, unequal if only one is.
            if (((object)lhs == null) && ((object)rhs == null))
                return (true);
            else if (((object)lhs == null) || ((object)rhs == null))
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        /// <summary>
        /// Not equal operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are not equal. False otherwise.</returns>
        public static bool operator !=(MemoryInfoEvent lhs, MemoryInfoEvent rhs)
        {
            // The negation of == keeps both operators consistent.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // The overloaded == is true only when the cast gives null, so null or another type
            // returns false.
            if ((obj as MemoryInfoEvent) == (MemoryInfoEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    MemoryInfoEvent compareObj = (MemoryInfoEvent)obj;
                    // All five counters must match; the first difference returns false without
                    // checking the rest.
                    if (this.numBytesFree != compareObj.numBytesFree)
                        return (false);
                    else if (this.numBlocksFree != compareObj.numBlocksFree)
                        return (false);
                    else if (this.maxBlockSizeFree != compareObj.maxBlockSizeFree)
                        return (false);
                    else if (this.numBytesAlloc != compareObj.numBytesAlloc)
                        return (false);
                    else if (this.numBlocksAlloc != compareObj.numBlocksAlloc)
                        return (false);
                    else
                        return (true);
                }
        }

        /// <summary>
        /// The hash function.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Only the base hash is used, so the counters never change it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all data members of this message.
        /// </summary>
        /// <param name="xmlWriter">The xml writer stream.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Each counter is written as unsigned decimal text, for example 1048576 for one
            // mebibyte free.
            xmlWriter.WriteElementString("numBytesFree", Convert.ToString(this.numBytesFree));
            xmlWriter.WriteElementString("numBlocksFree", Convert.ToString(this.numBlocksFree));
            xmlWriter.WriteElementString("maxBlockSizeFree", Convert.ToString(this.maxBlockSizeFree));
            xmlWriter.WriteElementString("numBytesAlloc", Convert.ToString(this.numBytesAlloc));
            xmlWriter.WriteElementString("numBlocksAlloc", Convert.ToString(this.numBlocksAlloc));
        }

        /// <summary>
        /// Deserialize the entire message.
        /// </summary>
        /// <param name="sXML">The xml string to deserialize.</param>
        public override void DeserializeProperties(string sXML)
        {
            // Each counter is read with GetElementAsULong under the same element name it was
            // written with; renaming one side alone breaks the pairing.
            this.numBytesFree = this.GetElementAsULong(sXML, "numBytesFree");
            this.numBlocksFree = this.GetElementAsULong(sXML, "numBlocksFree");
            this.maxBlockSizeFree = this.GetElementAsULong(sXML, "maxBlockSizeFree");
            this.numBytesAlloc = this.GetElementAsULong(sXML, "numBytesAlloc");
            this.numBlocksAlloc = this.GetElementAsULong(sXML, "numBlocksAlloc");
        }
    }
}
