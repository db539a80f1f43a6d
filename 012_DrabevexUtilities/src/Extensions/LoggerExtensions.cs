/*
 * Wraps the logger's information, warning and error calls in a scope named after the calling file
 * and member, which the caller-info attributes fill in at the call site. The message is passed as
 * the value of a {LogMessage} template argument rather than as the template itself, so braces
 * inside it are not read as placeholders.
 */
using System.Runtime.CompilerServices;

using Microsoft.Extensions.Logging;

namespace Drabevex.Utilities.Extensions;

public static class LoggerExtensions
{
    public static void LogInfoWithScope(this ILogger logger, string message, [CallerFilePath] string callerfilePath = "", [CallerMemberName] string callerName = "")
    {
        using (logger.BeginScope(GetScopeName(callerfilePath, callerName)))
        {
            logger.LogInformation("{LogMessage}", message);
        }
    }

    public static void LogWarningWithScope(this ILogger logger, string message, [CallerFilePath] string callerfilePath = "", [CallerMemberName] string callerName = "")
    {
        using (logger.BeginScope(GetScopeName(callerfilePath, callerName)))
        {
            logger.LogWarning("{LogMessage}", message);
        }
    }

    public static void LogExceptionWithScope(this ILogger logger, Exception exception, string message, [CallerFilePath] string callerfilePath = "", [CallerMemberName] string callerName = "")
    {
        using (logger.BeginScope(GetScopeName(callerfilePath, callerName)))
        {
            logger.LogError(exception, "{LogMessage}", message);
        }
    }

    /// <summary>
    /// For example, a call from Run in /src/Jobs/Sync.cs gives the scope name 'Sync.cs.Run'.
    /// </summary>
    private static string GetScopeName(string callerfilePath, string callerName)
    {
        return Path.GetFileName(callerfilePath) + "." + callerName;
    }
}
