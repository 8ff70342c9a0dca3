using System;

namespace SparkManager
{
    /// <summary>
    /// Request class for the GetInstantMessageContacts request
    /// </summary>
    public class GetInstantMessageContactsRequest : BaseRequest
    {
        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(GetInstantMessageContactsRequest lhs, GetInstantMessageContactsRequest rhs)
        {
            // if both are null, return true.
            if (((object)lhs == null) && ((object)rhs == null))
                return (true);
            // lhs isn't null, so we can call Equals()
            else if (((object)lhs == null) || ((object)rhs == null))
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        /// <summary>
        /// Not equals overload
        /// </summary>
        public static bool operator !=(GetInstantMessageContactsRequest lhs, GetInstantMessageContactsRequest rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two GetInstantMessageContactsRequest objects
        /// </summary>
        /// <param name="obj">An GetInstantMessageContactsRequest object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as GetInstantMessageContactsRequest == null) return (false);
            // This request adds no fields, so equality rests entirely on the base comparison.
            if (!base.Equals(obj)) return (false);
            GetInstantMessageContactsRequest temp = (GetInstantMessageContactsRequest)obj;

            return (true);
        }

        /// <summary>
        /// Default get hash code for override
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is taken from the base; no field of this type feeds into it.
            return base.GetHashCode();
        }

        #endregion
    }
}
