namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum LoginStatusCode
    {
        //
        // Summary: Login success (101)
        LOGIN_OK = 101,
        //
        // Summary: Login failed (102)
        LOGIN_WRONG_CRED = 102,
        //
        // Summary: Login failed (103)
        LOGIN_VERIFYCODE_REQUIRED = 103,
        //
        // Summary: Login failed, user type is not allowed to log in (104)
        LOGIN_ACCOUNT_DEACTIVATED = 104,

        LOGIN_BLOCKED_TOOMANY_FAILS = 106,

        /// <summary>
        /// Codes from 6000 up report Kerberos, proxy, LDAP and password authentication results.
        /// </summary>
        KRB_AUTH_OK = 6010,

        KRB_AUTH_FAIL = 6011,

        PRX_CONN_FAIL = 6020,

        LDAP_CONN_FAIL = 6030,
        //
        // Summary: An reply (403, 204) response from password auth failure
        DRABEVEX_LOGIN_FAIL = 6040,
        //
        // Summary:
        //     The SAML2 authentication is successful
        SAML_SUCCESS = 302
    }
}
