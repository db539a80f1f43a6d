/*
 * Turns an exception into a multi-line text report for logging. The report holds the message, the
 * deepest reachable inner message, the caller's file and line, the source, the stack trace and the
 * target method. If building the report fails, the exception is written to the application log
 * instead and an empty string comes back.
 */
using PT_Shared;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace PT_Shared
{
    public static class ExceptionExtension
    {
        /// <summary>
        /// The compiler fills file and line with the call site's source path and line number, so
        /// callers normally pass only the exception. Only the file-name part of the path is
        /// printed.
        /// </summary>
        public static string PrintExceptionStack(this Exception exception, [System.Runtime.CompilerServices.CallerFilePath] string file = "", [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendLine(string.Format("===Exception Information : [{0}]===", DateTime.Now));
                builder.AppendLine(string.Format("Exception Message : {0}", exception.Message));
                builder.AppendLine(string.Format("Exception Inner Exception Message : {0}", GetInnerException(exception.InnerException)));
                builder.AppendLine(string.Format("File : {0} , Line Number : {1} ", Path.GetFileName(file), line));
                // A null Source throws here, which sends control to the catch below.
                builder.AppendLine(string.Format("Source : {0}", exception.Source.TrimStart()));
                builder.AppendLine(string.Format("StackTrace : {0}", exception.StackTrace));
                builder.AppendLine(string.Format("TargetSite : {0}", ((exception.TargetSite != null) ? exception.TargetSite.Name : "")));
                builder.Append("====Exception detail end====");
                return builder.ToString();
            }
            catch
            {
                PT_Logger.Log(exception.ToString(), "PrintExceptionStack");
                return "";
            }
        }
        /// <summary>
        /// Walks down InnerException links for at most ten steps and returns the message of the
        /// exception it reaches. For A whose inner exception is B, with C inside B, passing A
        /// returns C's message. Passing null returns an empty string.
        /// </summary>
        private static string GetInnerException(this Exception innerException)
        {
            int breakDepth = 0;
            const int MAX_DEPTH = 10;
            if (innerException == null)
                return "";
            while (innerException.InnerException != null)
            {
                if (breakDepth == MAX_DEPTH)
                    break;

                innerException = innerException.InnerException;
                breakDepth++;
            }
            return innerException.Message;
        }
    }
}
