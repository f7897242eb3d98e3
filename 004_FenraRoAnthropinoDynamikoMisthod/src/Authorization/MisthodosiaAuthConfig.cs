/*
 * Collects the string identifiers the payroll app uses for authorization: the API name, the read,
 * write and basic scopes, the HR and employee roles, and the web and server client ids.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Authorization;

public static class MisthodosiaAuthConfig
{
    public const string ApiName = "FenraRo.Misthodosia";

    public const string MisthodosiaReadScope = "FenraRo.Misthodosia.Read";
    public const string MisthodosiaWriteScope = "FenraRo.Misthodosia.Write";
    public const string AuthBasicScope = "FenraRo.Auth.Basic";

    public const string AppAuthServerRole = "TaldevelUser.Hr";
    public const string EmployeeAuthServerRole = "Employee";

    public const string UIAuthClientId = "MisthodosiaWebApp";
    public const string ServerAuthClientId = "MisthodosiaApiApp";
}
