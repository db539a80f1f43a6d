/*
 * Bundles an AfterLoginInfo result with an Exception, so one argument can report a value, an
 * error, or both; neither is checked.
 */
using DRABEVEX.Services.Core.Objects;
using System;

namespace DRABEVEX.Services
{
    public class AfterLoginInfoArgs
    {
        public AfterLoginInfo Result { get; set; }
        public Exception Error { get; set; }

        public AfterLoginInfoArgs(
            AfterLoginInfo result,
            Exception error
        )
        {
            Result = result;
            Error = error;
        }
    }
}
