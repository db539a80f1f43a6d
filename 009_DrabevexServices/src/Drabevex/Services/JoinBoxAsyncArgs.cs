/*
 * Pairs a JoinBoxResult with an Exception so a join-box call can hand back its result and any
 * error together.
 */
using System;
using DRABEVEX.Services.Core.Objects;

namespace DRABEVEX.Services.Drabevex.Services
{
    public class JoinBoxAsyncArgs
    {
        public JoinBoxResult Result { get; set; }
        public Exception Error { get; set; }

        public JoinBoxAsyncArgs(JoinBoxResult result, Exception error)
        {
            this.Result = result;
            this.Error = error;
        }
    }
}
