/*
 * A response with no fields: instances compare equal when the type matches and the base response
 * parts are equal, and the hash is the base hash.
 */
using System;

using Galdevia.UCA.Logger;


namespace SparkManager
{
    /// <summary>
    ///   The response to the StartSignalCapabilitiesMonitorRequest.
    /// </summary>
    public class StartSignalCapabilitiesMonitorResponse : BaseResponse
    {
        #region Equality and Cloning

        /// <summary>
        /// Uses "is null" so the checks do not call this operator recursively; two nulls are equal,
        /// and one null is not.
        /// </summary>
        public static bool operator ==(StartSignalCapabilitiesMonitorResponse lhs, StartSignalCapabilitiesMonitorResponse rhs)
        {
            if (lhs is null && rhs is null)
            {
                return true;
            }
            else if (lhs is null || rhs is null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(StartSignalCapabilitiesMonitorResponse lhs, StartSignalCapabilitiesMonitorResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Derived instances pass this check too, so the result rests on base.Equals.
            if (!(obj is StartSignalCapabilitiesMonitorResponse)) return false;
            if (!base.Equals(obj)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
