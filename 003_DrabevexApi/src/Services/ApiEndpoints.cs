/*
 * Collects relative URL paths as constants for three API families: classic under /webapp/rest, UI
 * under /uiapi and public under /api. Each full path repeats its base prefix instead of being
 * built from the base constant, so changing a base does not change the paths.
 */
namespace Drabevex.Api.Services;

internal static class UrlPaths
{
    internal const string ClassicApiBasePath = "/webapp/rest"; 
    internal const string UiApiBasePath = "/uiapi";
    internal const string DrabevexApiBasePath = "/api";

    internal const string AuthToken = "/api/authentication/token";
    internal const string AuthTokenLogout = "/api/authentication/token?session=THIS";
    internal const string ResendSms =
        "/uiapi/AccountsAPI/v1/rest/sms/resend";
    internal const string UserConfiguration = "/uiapi/AccountsAPI/v1/rest/configuration";
    internal const string Boxes = "/api/boxes";
    internal const string Files = "/api/files";
    internal const string Folders = "/api/folders";

    internal const string BoxesClassic = "/webapp/rest/boxes";
    internal const string Children = "/uiapi/BoxAPI/v1/rest/children";
}
