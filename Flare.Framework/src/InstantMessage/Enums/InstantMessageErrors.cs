namespace Flare.InstantMessage.Enums
{
    /// <summary>
    /// Reasons instant messaging can fail.
    /// </summary>
    public enum InstantMessageErrors
    {
        CreateSessionFailed,
        LoginFailed,
        CertificateError,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        IdentityNicknameNotSet,
        Unknown,
        Certificate = CertificateError,
        SessionFailed = CreateSessionFailed
    }
}
