using System;

namespace SparkManager
{
    /// <summary>
    /// Response class for the CreateInstantMessageSession request
    /// </summary>
    public class CreateInstantMessageSessionResponse : BaseResponse
    {
        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(CreateInstantMessageSessionResponse lhs, CreateInstantMessageSessionResponse rhs)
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
        public static bool operator !=(CreateInstantMessageSessionResponse lhs, CreateInstantMessageSessionResponse rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two CreateInstantMessageSessionResponse objects
        /// </summary>
        /// <param name="obj">An CreateInstantMessageSessionResponse object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as CreateInstantMessageSessionResponse == null) return (false);
            // This type adds no fields, so equality rests entirely on the base comparison.
            if (!base.Equals(obj)) return (false);
            CreateInstantMessageSessionResponse temp = (CreateInstantMessageSessionResponse)obj;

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
