/*
 * Password-change result codes with explicit values. Each CHANGE_PASSWORD_ alias shares its value
 * with an earlier member, so such a pair cannot both appear as switch case labels. No member is 0,
 * so default(ChangePasswordCode) has no name.
 */
namespace Flare.Framework.Enums
{
    public enum ChangePasswordCode
    {
        MessagePasswordChangeSuccessfully = 1,
        MessagePasswordComplexity = 5,
        MessageOldNewPasswordSame = 6,
        MessagePasswordMinLength = 7,
        MessagePasswordMaxLength = 8,
        MessagePasswordRepeatedCharCriteria = 9,
        MessageInsufficientRights = 117,
        GeneralError = 118,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        CHANGE_PASSWORD_ERROR_USER_NOT_VALID,
        /// <summary>
        /// Implicit values continue from GeneralError = 118: USER_NOT_VALID above is 119, this
        /// member is 120, and the next four run 121 to 124.
        /// </summary>
        CHANGE_PASSWORD_ERROR_USER_PASSWORD_EXPIRED,
        CHANGE_PASSWORD_MATCHING_POLICY_FAILED,
        CHANGE_PASSWORD_NAME_TOO_LITTLE_COMPLEX,
        CHANGE_PASSWORD_REJECTED_INVALID_NEW_PASSWORD,
        CHANGE_PASSWORD_USER_MUST_WAIT,
        CHANGE_PASSWORD_INSUFFICIENT_RIGHTS = MessageInsufficientRights,
        CHANGE_PASSWORD_OK = MessagePasswordChangeSuccessfully,
        CHANGE_PASSWORD_POLICY_MAX_LENGTH_NEW_PASSWORD = MessagePasswordMaxLength,
        CHANGE_PASSWORD_POLICY_MIN_LENGTH_NEW_PASSWORD = MessagePasswordMinLength,
        CHANGE_PASSWORD_TOO_LITTLE_COMPLEX = MessagePasswordComplexity
    }
}
