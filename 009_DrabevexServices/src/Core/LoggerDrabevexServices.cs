/*
 * Static logging front end that forwards messages to PT_Logger under a fixed category per channel.
 * The caller attributes let the compiler fill in the calling file and line. ExceptionLog passes
 * them through to Log, so the entry points at the original caller rather than at this class.
 * RestAPI and SAML messages are written only when debug mode is on.
 */
using DRABEVEX.Services.Core.Configurations;
using PT_Shared;
using System.Runtime.CompilerServices;

namespace DRABEVEX.Services.Core
{
    public static class LoggerDrabevexServices
    {
        public static void Log(string message, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            PT_Logger.Log(message, "DrabevexServices", file: file, line: line);
        }
        public static void ExceptionLog(System.Exception ex, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            Log(ex.PrintExceptionStack(), file, line);
        }
        public static void RestAPILog(string message, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            if (!ConfigManager.DebugMode) return;
            PT_Logger.Log(message, "RESTAPI", file: file, line: line);
        }
        public static void SAMLLog(string message, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            if (!ConfigManager.DebugMode) return;
            PT_Logger.Log(message, "SAML", file: file, line: line);
        }
    }
}
