namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Authorization
{
    /// <summary>
    /// Values are written out explicitly; changing one alters the meaning of any number stored or
    /// compared against.
    /// </summary>
    public enum HrisPolicy
    {
        /// <summary>
        /// Policy ο οποίος απαιτεί to user να έχει scope "FenraRo.Auth.Basic" - Για να κάνει login στο app
        /// </summary>
        ReadOnly = 0,

        ReadHrisProsopikoOrMisthodosiaEmployee = 1,

        Admins = 2,
    }

    /// <summary>
    /// Names of the API, scopes, roles and client ids for sign-in. The role and scope strings must
    /// match what the authorization server issues exactly.
    /// </summary>
    public static class ProsopikoAuthConfig
    {
        /// <summary>
        /// Το όνομα του API
        /// </summary>
        public const string ApiName = "FenraRo.Prosopiko";

        /// <summary>
        /// Scope for Reading the data of the API
        /// </summary>
        public const string ProsopikoReadScope = "FenraRo.Prosopiko.Read";

        /// <summary>
        /// Scope for Writting the data of the API
        /// </summary>
        public const string ProsopikoWriteScope = "FenraRo.Prosopiko.Write";

        /// <summary>
        /// Scope for Basic access level - Required to login to prosopiko
        /// </summary>
        public const string AuthBasicScope = "FenraRo.Auth.Basic";

        /// <summary>
        /// To όνομα του App Role που ο χρήστης έχει,
        /// ώστε να διακρίνει αν είναι Υπάλληλος Προσωπικού
        /// </summary>
        public const string AppAuthServerRole = "TaldevelUser.Hr";

        /// <summary>
        /// To όνομα του App Role που ο χρήστης έχει,
        /// ώστε να διακρίνει αν είναι Εργαζόμενος
        /// </summary>
        public const string EmployeeAuthServerRole = "Employee";

        /// <summary>
        /// Το ClientId από το authorization server ώστε
        /// να κάνει το UI Login.
        /// </summary>
        public const string UIAuthClientId = "YOUR_CLIENT_ID";

        /// <summary>
        /// Το ClientId από το authorization server ώστε
        /// να κάνει το Server side Login.
        /// </summary>
        public const string ServerAuthClientId = "YOUR_CLIENT_ID";
    }
}
