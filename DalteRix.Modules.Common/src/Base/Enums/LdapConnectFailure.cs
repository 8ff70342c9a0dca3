namespace DalteRix.Modules.Common.Base.Enums
{
    /// <summary>
    /// Why a connection to the LDAP directory failed.
    /// </summary>
    public enum LdapConnectFailure
    {
        NoError,
        SecureConnectError,
        InValidCredentialError,
        OperationsError
    }
}
