/*
 * Pairs a list of BoxAccessLog entries with an Exception to report one access-log request; the
 * constructor sets both, list first.
 */
using System;
using System.Collections.Generic;
using DRABEVEX.Services.Core.Objects;

namespace DRABEVEX.Services.Drabevex.Services
{
    public class GetBoxAccessLogAsyncArgs
    {
        public Exception Error { get; set; }
        public List<BoxAccessLog> Logs { get; set; }

        public GetBoxAccessLogAsyncArgs(List<BoxAccessLog> logs, Exception error)
        {
            this.Error = error;
            this.Logs = logs;
        }
    }

}
