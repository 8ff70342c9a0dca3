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
    }
}
