namespace Flare.SessionService
{
    using System;

    /// <summary>
    /// Used to handle FlowMessageUpdateType
    /// </summary>
    public enum FlowMessageUpdateType
    {
        /// <summary>
        /// Flow Message Update Type is associated with NewRequestId
        /// </summary>
        AssociateWithNewRequestId = 0,

        /// <summary>
        /// Flow Message Update Type is updated with NewRequestId
        /// </summary>
        UpdateWithNewRequestId = 1,

        /// <summary>
        /// Flow Message Update Type is unassociated with OldRequestId
        /// </summary> 
        UnassociateWithOldRequestId = 2,
    }
}
