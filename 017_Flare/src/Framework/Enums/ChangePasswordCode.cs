namespace Flare.Framework.Enums
{
    /// <summary>
    /// The values are explicit and have gaps, so they must match the numeric codes the server
    /// returns.
    /// </summary>
    public enum ChangePasswordCode
    {
        MessagePasswordChangeSuccessfully = 1,
        MessagePasswordComplexity = 5,
        MessageOldNewPasswordSame = 6,
        MessagePasswordMinLength = 7,
        MessagePasswordMaxLength = 8,
        MessagePasswordRepeatedCharCriteria = 9,
        MessageInsufficientRights = 117,
        GeneralError = 118
    }
}
